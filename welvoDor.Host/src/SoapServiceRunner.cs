/*
 * Runs the registered validator for the request type before each service call and throws on
 * failure. The host's exception handler then returns that failure as a Client fault.
 */
using ServiceStack;
using ServiceStack.FluentValidation;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.Validation;
using ServiceStack.WebHost.Endpoints;

namespace welvoDor.Host
{
    public class SoapServiceRunner<T> : ServiceRunner<T>
    {
        public SoapServiceRunner(IAppHost appHost, ActionContext actionContext) : base(appHost, actionContext) { }
        public override void OnBeforeExecute(IRequestContext requestContext, T request)
        {
            var validator = AppHost.TryResolve<IValidator<T>>();
            // Request types with no registered validator skip validation.
            if (validator != null && validator.CanValidateInstancesOfType(typeof(T)))
            {
                var result = validator.Validate(request);
                if (!result.IsValid)
                    throw result.ToException();
            }
            base.OnBeforeExecute(requestContext, request);
        }
    }
}

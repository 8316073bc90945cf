/*
 * Builds the Swagger 1.1 declaration of one API resource from the routes the host has registered.
 * Get selects the routes under the requested first path segment, and FormatMethodDescription turns
 * each route into one operation per HTTP verb. For each operation, ParseParameters reads the
 * [ApiMember] attributes of the request type and GetResponseClass reads its IReturn<T> interface.
 * ParseModel walks request, response, body and property types by reflection and adds each one to a
 * models dictionary keyed by the type's short name. That one dictionary is passed through every
 * call of a request, so a type met again is skipped rather than described twice, and static
 * switches set outside this class choose how property names are written and whether a body
 * parameter is added automatically.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using ServiceStack.WebHost.Endpoints;

namespace AlmeVia.Api.Swagger
{
    /// <summary>
    /// Request for one resource's declaration; Name is the first path segment, without a leading
    /// slash, that Get turns into a path prefix.
    /// </summary>
    [DataContract]
    public class ResourceRequest
    {
        [DataMember(Name = "apiKey")]
        public string ApiKey { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// The declaration Get returns; Models holds every model named in Apis, keyed by the same id
    /// that type names and $ref entries use.
    /// </summary>
    [DataContract]
    public class ResourceResponse
    {
        [DataMember(Name = "swaggerVersion")]
        public string SwaggerVersion { get; set; }

        [DataMember(Name = "apiVersion")]
        public string ApiVersion { get; set; }

        [DataMember(Name = "basePath")]
        public string BasePath { get; set; }

        [DataMember(Name = "resourcePath")]
        public string ResourcePath { get; set; }

        [DataMember(Name = "apis")]
        public List<MethodDescription> Apis { get; set; }

        [DataMember(Name = "models")]
        public Dictionary<string, SwaggerModel> Models { get; set; }
    }

    /// <summary>
    /// Id is the CLR type's short name, as GetSwaggerTypeName gives it, and equals the key the
    /// model is stored under.
    /// </summary>
    [DataContract]
    public class SwaggerModel
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "properties")]
        public Dictionary<string, ModelProperty> Properties { get; set; }
    }

    [DataContract]
    public class MethodDescription
    {
        [DataMember(Name = "path")]
        public string Path { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "operations")]
        public List<MethodOperation> Operations { get; set; }
    }

    [DataContract]
    public class MethodOperation
    {
        [DataMember(Name = "httpMethod")]
        public string HttpMethod { get; set; }

        [DataMember(Name = "nickname")]
        public string Nickname { get; set; }

        [DataMember(Name = "summary")]
        public string Summary { get; set; }

        [DataMember(Name = "notes")]
        public string Notes { get; set; }

        [DataMember(Name = "parameters")]
        public List<MethodOperationParameter> Parameters { get; set; }

        /// <summary>
        /// A Swagger type name, "List[X]" for a list response, or null when the request type has no
        /// IReturn&lt;T&gt; interface.
        /// </summary>
        [DataMember(Name = "responseClass")]
        public string ResponseClass { get; set; }
    }

    [DataContract]
    public class ModelProperty
    {
        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Set only for list properties: one entry, keyed "type" for a scalar element or "$ref" for
        /// a model element, naming the element type.
        /// </summary>
        [DataMember(Name = "items")]
        public Dictionary<string, string> Items { get; set; }

        [DataMember(Name = "allowableValues")]
        public ParameterAllowableValues AllowableValues { get; set; }
    }

    [DataContract]
    public class MethodOperationParameter
    {
        /// <summary>
        /// Taken from the [ApiMember] ParameterType; "body" marks the request body, and
        /// ParseParameters may add such a parameter itself.
        /// </summary>
        [DataMember(Name = "paramType")]
        public string ParamType { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "dataType")]
        public string DataType { get; set; }

        [DataMember(Name = "required")]
        public bool Required { get; set; }

        [DataMember(Name = "allowMultiple")]
        public bool AllowMultiple { get; set; }

        [DataMember(Name = "allowableValues")]
        public ParameterAllowableValues AllowableValues { get; set; }
    }

    [DataContract]
    public class ParameterAllowableValues
    {
        /// <summary>
        /// ParseModel writes "LIST" with the enum's member names for enum properties; otherwise
        /// this is copied from an [ApiAllowableValues] attribute.
        /// </summary>
        [DataMember(Name = "valueType")]
        public string ValueType { get; set; }

        [DataMember(Name = "values")]
        public string[] Values { get; set; }
    }

    /// <summary>
    /// Describes the routes under one first path segment: "/resource/ui" gives every route whose
    /// path is "/ui" or starts with "/ui/", with the models of their request and response types.
    /// </summary>
    public class SwaggerApiService : Service
    {
        /// <summary>
        /// Naming switches read by GetModelPropertyName; a [DataMember] name overrides both, and
        /// lowercase-underscore wins when both are set.
        /// </summary>
        internal static bool UseCamelCaseModelPropertyNames { get; set; }
        internal static bool UseLowercaseUnderscoreModelPropertyNames { get; set; }
        /// <summary>
        /// When true, ParseParameters never adds the request type as an automatic body parameter.
        /// </summary>
        internal static bool DisableAutoDtoInBodyParam { get; set; }

        /// <summary>
        /// Removes braces, asterisks, hyphens, underscores and slashes from a route to build
        /// operation nicknames.
        /// </summary>
        private static readonly Regex nicknameCleanerRegex = new Regex(@"[\{\}\*\-_/]*", RegexOptions.Compiled);

        /// <summary>
        /// Swagger 1.1 primitive names for CLR types: narrower and unsigned integers share the
        /// signed names, decimal is reported as double and Guid as string. Callers unwrap
        /// Nullable&lt;T&gt; before the lookup, so int? also reads "int".
        /// </summary>
        private static readonly Dictionary<Type, string> ClrTypesToSwaggerScalarTypes = new Dictionary<Type, string>
        {
            { typeof(byte), "byte" },
            { typeof(sbyte), "byte" },
            { typeof(bool), "boolean" },
            { typeof(short), "int" },
            { typeof(ushort), "int" },
            { typeof(int), "int" },
            { typeof(uint), "int" },
            { typeof(long), "long" },
            { typeof(ulong), "long" },
            { typeof(float), "float" },
            { typeof(double), "double" },
            { typeof(decimal), "double" },
            { typeof(string), "string" },
            { typeof(DateTime), "Date" },
            { typeof(DateTimeOffset), "Date" },
            { typeof(Guid), "string" },
            { typeof(object), "object" }
        };

        public object Get(ResourceRequest request)
        {
            var path = "/" + request.Name;
            var map = EndpointHost.ServiceManager.ServiceController.RestPathMap;
            var paths = new List<RestPath>();

            foreach (var key in map.Keys)
            {
                // With Name "ui" the prefix is "/ui", which matches "/ui" and "/ui/projects/{Id}"
                // but not "/uix"; appending "/" before StartsWith is what excludes "/uix".
                paths.AddRange(map[key].Where(x => x.Path == path || x.Path.StartsWith(path + "/")));
            }

            // Only request types are parsed up front; response and body models are added while
            // Apis is built, because FormatMethodDescription is handed this same dictionary.
            var models = new Dictionary<string, SwaggerModel>();
            foreach (var restPath in paths)
            {
                ParseModel(models, restPath.RequestType);
            }

            // The Apis list is built eagerly here, so models already holds the response and body
            // types when the response is serialized; operations are sorted by route path.
            return new ResourceResponse
            {
                SwaggerVersion = "1.1",
                ApiVersion = EndpointHost.Config.ApiVersion,
                ResourcePath = path,
                BasePath = SwaggerPaths.GetBasePath(Request),
                Apis = new List<MethodDescription>(paths.OrderBy(p => p.Path).Select(p => FormatMethodDescription(p, models))),
                Models = models
            };
        }

        private static bool IsSwaggerScalarType(Type type)
        {
            // Nullable wrappers are unwrapped first, and every enum counts as scalar even though
            // no enum is in the table.
            var lookupType = Nullable.GetUnderlyingType(type) ?? type;
            return ClrTypesToSwaggerScalarTypes.ContainsKey(lookupType) || lookupType.IsEnum;
        }

        private static string GetSwaggerTypeName(Type type)
        {
            var lookupType = Nullable.GetUnderlyingType(type) ?? type;
            // Anything not in the table falls back to the type's short name, so a model class
            // Address is referred to as "Address".
            return ClrTypesToSwaggerScalarTypes.ContainsKey(lookupType)
                ? ClrTypesToSwaggerScalarTypes[lookupType]
                : lookupType.Name;
        }

        /// <summary>
        /// Arrays and generic enumerables other than string and dictionaries count as lists.
        /// </summary>
        private static bool IsListType(Type type)
        {
            if (type == typeof(string) || typeof(IDictionary).IsAssignableFrom(type))
            {
                return false;
            }

            // Only generic types are tested for IEnumerable, so a non-generic collection class is
            // treated as a model, not a list.
            return type.IsArray || (type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type));
        }

        private static Type GetListElementType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }

            // For a generic list the first type argument is the element, e.g. List<Address> gives
            // Address.
            return type.GetGenericArguments()[0];
        }

        private static string GetModelPropertyName(PropertyInfo prop)
        {
            var name = prop.Name;
            var dataMember = prop.GetCustomAttributes(typeof(DataMemberAttribute), true).OfType<DataMemberAttribute>().FirstOrDefault();
            if (dataMember != null && dataMember.Name != null)
            {
                return dataMember.Name;
            }

            if (UseLowercaseUnderscoreModelPropertyNames)
            {
                return ToLowercaseUnderscore(name);
            }

            if (UseCamelCaseModelPropertyNames)
            {
                // Only the first character changes: "ProjectId" becomes "projectId".
                return char.ToLowerInvariant(name[0]) + name.Substring(1);
            }

            return name;
        }

        private static string ToLowercaseUnderscore(string name)
        {
            var sb = new StringBuilder();
            for (var i = 0; i < name.Length; i++)
            {
                // An underscore goes before every upper-case letter except the first, so
                // "ProjectId" becomes "project_id".
                if (char.IsUpper(name[i]) && i > 0)
                {
                    sb.Append('_');
                }
                sb.Append(char.ToLowerInvariant(name[i]));
            }
            return sb.ToString();
        }

        private static string GetPropertyDescription(PropertyInfo prop)
        {
            var description = prop.GetCustomAttributes(typeof(DescriptionAttribute), true).OfType<DescriptionAttribute>().FirstOrDefault();
            // Null when the property has no [Description], which lets ParseModel fall back to a
            // body [ApiMember]'s description.
            return description != null ? description.Description : null;
        }

        /// <summary>
        /// A model is registered before its properties are read, so a type that refers to itself
        /// is described once.
        /// </summary>
        private static void ParseModel(IDictionary<string, SwaggerModel> models, Type modelType)
        {
            // Scalars, enums and open generic parameters need no model.
            if (IsSwaggerScalarType(modelType) || modelType.IsGenericParameter)
            {
                return;
            }

            // A list has no model of its own; its element type is described instead, so Address[]
            // registers Address.
            if (IsListType(modelType))
            {
                ParseModel(models, GetListElementType(modelType));
                return;
            }

            var modelId = modelType.Name;
            // Nothing is added for a type already registered, one with no full name, or one under
            // the System namespace; such a type stays a plain type name.
            if (models.ContainsKey(modelId) || modelType.FullName == null || modelType.FullName.StartsWith("System."))
            {
                return;
            }

            var model = new SwaggerModel
            {
                Id = modelId,
                Properties = new Dictionary<string, ModelProperty>()
            };
            models[model.Id] = model;

            // Only public instance properties become model properties; fields are not described.
            foreach (var prop in modelType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Indexers have no single value to describe.
                if (prop.GetIndexParameters().Length > 0)
                {
                    continue;
                }

                // A member described as a path, query or header parameter of the request is not
                // part of the body model.
                var allApiDocAttributes = prop.GetCustomAttributes(typeof(ApiMemberAttribute), true)
                    .OfType<ApiMemberAttribute>()
                    .Where(attr => attr.Name == null || prop.Name.Equals(attr.Name, StringComparison.InvariantCultureIgnoreCase))
                    .ToList();
                // A body [ApiMember] keeps the property and can supply its description further
                // down.
                var apiDoc = allApiDocAttributes.FirstOrDefault(attr => attr.ParameterType == "body");
                if (allApiDocAttributes.Any() && apiDoc == null)
                {
                    continue;
                }

                var propertyType = prop.PropertyType;
                var modelProp = new ModelProperty
                {
                    Type = GetSwaggerTypeName(propertyType),
                    Description = GetPropertyDescription(prop)
                };

                // enumType unwraps Nullable so that a nullable enum property is still described as
                // an enum.
                var enumType = Nullable.GetUnderlyingType(propertyType) ?? propertyType;
                if (IsListType(propertyType))
                {
                    // List<int> Ids gives Items {"type":"int"}, while Address[] gives
                    // {"$ref":"Address"} and also registers the Address model.
                    modelProp.Type = "List";
                    var listItemType = GetListElementType(propertyType);
                    modelProp.Items = new Dictionary<string, string>
                    {
                        { IsSwaggerScalarType(listItemType) ? "type" : "$ref", GetSwaggerTypeName(listItemType) }
                    };
                    ParseModel(models, listItemType);
                }
                else if (enumType.IsEnum)
                {
                    // An enum is sent as its names: for an enum with members Red and Green, Values
                    // is ["Red","Green"].
                    modelProp.Type = "string";
                    modelProp.AllowableValues = new ParameterAllowableValues
                    {
                        Values = Enum.GetNames(enumType),
                        ValueType = "LIST"
                    };
                }
                else
                {
                    // Other types recurse; scalars return at once and classes become further
                    // models.
                    ParseModel(models, propertyType);
                }

                // A [Description] on the property takes precedence over the body [ApiMember]'s
                // description.
                if (apiDoc != null && modelProp.Description == null)
                {
                    modelProp.Description = apiDoc.Description;
                }

                var allowableValues = prop.GetCustomAttributes(typeof(ApiAllowableValuesAttribute), true).OfType<ApiAllowableValuesAttribute>().FirstOrDefault();
                if (allowableValues != null)
                {
                    // An explicit [ApiAllowableValues] replaces any enum names set above.
                    modelProp.AllowableValues = GetAllowableValue(allowableValues);
                }

                // Keyed by the written name, so two properties that map to the same name leave
                // only the later one.
                model.Properties[GetModelPropertyName(prop)] = modelProp;
            }
        }

        /// <summary>
        /// Given class MyDto : IReturn&lt;X&gt;, the response class is X; List[Y] for a list of Y.
        /// </summary>
        private static string GetResponseClass(RestPath restPath, IDictionary<string, SwaggerModel> models)
        {
            // Only the first IReturn<> interface found is used; its type is registered as a model
            // so the declaration can resolve the name.
            foreach (var i in restPath.RequestType.GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IReturn<>))
                {
                    var returnType = i.GetGenericArguments()[0];
                    if (IsListType(returnType))
                    {
                        var listItemType = GetListElementType(returnType);
                        ParseModel(models, listItemType);
                        return string.Format("List[{0}]", GetSwaggerTypeName(listItemType));
                    }
                    ParseModel(models, returnType);
                    return GetSwaggerTypeName(returnType);
                }
            }

            // Without IReturn<T> the operation has no responseClass.
            return null;
        }

        private static ParameterAllowableValues GetAllowableValue(ApiAllowableValuesAttribute attr)
        {
            // Passes null through, so a parameter without a matching [ApiAllowableValues] gets no
            // allowable values.
            if (attr == null)
            {
                return null;
            }

            return new ParameterAllowableValues
            {
                ValueType = attr.Type,
                Values = attr.Values
            };
        }

        /// <summary>
        /// Parameters come from the [ApiMember]s of the request type that apply to the verb.
        /// </summary>
        private static List<MethodOperationParameter> ParseParameters(string verb, Type operationType, IDictionary<string, SwaggerModel> models)
        {
            // [DataMember] names replace property names only when the request type itself carries
            // [DataContract].
            var hasDataContract = operationType.GetCustomAttributes(typeof(DataContractAttribute), true).Length > 0;
            var paramAttrs = new Dictionary<string, ApiMemberAttribute[]>();
            var allowableParams = new List<ApiAllowableValuesAttribute>();

            foreach (var property in operationType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var propertyName = property.Name;
                if (hasDataContract)
                {
                    var dataMemberAttr = property.GetCustomAttributes(typeof(DataMemberAttribute), true).OfType<DataMemberAttribute>().FirstOrDefault();
                    if (dataMemberAttr != null && dataMemberAttr.Name != null)
                    {
                        propertyName = dataMemberAttr.Name;
                    }
                }
                // Each entry keeps every [ApiMember] of the property, since one property can be
                // described differently per verb.
                paramAttrs[propertyName] = property.GetCustomAttributes(typeof(ApiMemberAttribute), true).OfType<ApiMemberAttribute>().ToArray();
                // [ApiAllowableValues] from all properties are pooled here and later matched to
                // parameters by their Name.
                allowableParams.AddRange(property.GetCustomAttributes(typeof(ApiAllowableValuesAttribute), true).OfType<ApiAllowableValuesAttribute>());
            }

            var methodOperationParameters = new List<MethodOperationParameter>();
            foreach (var key in paramAttrs.Keys)
            {
                // An [ApiMember] with no Verb applies to every verb; otherwise it must equal the
                // current verb, ignoring case. Its Name, when set, overrides the key.
                methodOperationParameters.AddRange(
                    from member in paramAttrs[key]
                    where member.Verb == null || string.Compare(member.Verb, verb, StringComparison.InvariantCultureIgnoreCase) == 0
                    select new MethodOperationParameter
                    {
                        DataType = member.DataType,
                        AllowMultiple = member.AllowMultiple,
                        Description = member.Description,
                        Name = member.Name ?? key,
                        ParamType = member.ParameterType,
                        Required = member.IsRequired,
                        AllowableValues = GetAllowableValue(allowableParams.FirstOrDefault(attr => attr.Name == (member.Name ?? key)))
                    });
            }

            if (!DisableAutoDtoInBodyParam)
            {
                // For any verb but GET, if no [ApiMember] is a body parameter, the whole request
                // type is offered as the body: a PUT whose only member is a path Id gets a body
                // parameter typed with the request type's name, and that type is registered as a
                // model.
                if (!HttpMethods.Get.Equals(verb, StringComparison.OrdinalIgnoreCase) && !methodOperationParameters.Any(p => p.ParamType == "body"))
                {
                    ParseModel(models, operationType);
                    methodOperationParameters.Add(new MethodOperationParameter
                    {
                        DataType = GetSwaggerTypeName(operationType),
                        ParamType = "body"
                    });
                }
            }

            return methodOperationParameters;
        }

        /// <summary>
        /// A route without verbs is offered as GET, POST, PUT and DELETE.
        /// </summary>
        private static MethodDescription FormatMethodDescription(RestPath restPath, Dictionary<string, SwaggerModel> models)
        {
            var verbs = new List<string>();
            var summary = restPath.Summary;
            var notes = restPath.Notes;

            if (restPath.AllowsAllVerbs)
            {
                verbs.AddRange(new[] { HttpMethods.Get, HttpMethods.Post, HttpMethods.Put, HttpMethods.Delete });
            }
            else
            {
                // AllowedVerbs may be separated by commas, spaces or semicolons, so "GET, POST"
                // gives GET and POST.
                verbs.AddRange(restPath.AllowedVerbs.Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries));
            }

            // For "/ui/projects/{Id}" this gives "uiprojectsId", so the GET operation's nickname
            // is "getuiprojectsId".
            var nickName = nicknameCleanerRegex.Replace(restPath.Path, "");

            // Each verb gets its own parameter list because [ApiMember]s and the automatic body
            // depend on the verb; the response class is read again per verb, but ParseModel adds
            // no model twice.
            return new MethodDescription
            {
                Path = restPath.Path,
                Description = summary,
                Operations = verbs.Select(verb => new MethodOperation
                {
                    HttpMethod = verb,
                    Nickname = verb.ToLowerInvariant() + nickName,
                    Summary = summary,
                    Notes = notes,
                    Parameters = ParseParameters(verb, restPath.RequestType, models),
                    ResponseClass = GetResponseClass(restPath, models)
                }).ToList()
            };
        }
    }
}

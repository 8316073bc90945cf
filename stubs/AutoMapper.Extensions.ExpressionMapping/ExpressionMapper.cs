// Stands in for AutoMapper.Extensions.ExpressionMapping (not served): AddExpressionMapping() lets
// IMapper.Map<Expression<Func<TFrom, ...>>, Expression<Func<TTo, ...>>>(lambda) translate a lambda over one type into
// a lambda over another, through AutoMapper's own type maps.
// A member x.M of a source-side object becomes, in this order:
//   1. the way the map TTo -> TFrom fills M (its MapFrom expression, or the source member chain it matched by name),
//   2. the member that the map TFrom -> TTo fills from M,
//   3. the member of the same name on TTo.
// Types that then differ (int vs int?, enum vs number ...) are converted so the new tree stays well typed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace AutoMapper.Extensions.ExpressionMapping
{
	/// <summary>
	/// Lets AutoMapper turn a lambda over one type into a lambda over another: AddExpressionMapping
	/// puts ExpressionMapper first among the configuration's mappers, so IMapper.Map between two
	/// lambda types, or MapExpression, reaches Translate. Translate makes parameters of the
	/// destination delegate's types and runs Visitor over the body, which swaps each old parameter
	/// for its new one and rewrites a member access whose owner changed type through MapMember.
	/// Binary, unary, call, conditional and lambda nodes are rebuilt with Coerce so that operand
	/// types still agree, and Replacer inlines a MapFrom lambda with the new owner in place of its
	/// parameter.
	/// </summary>
	public static class MapperExtensions
	{
		/// <summary>Registers the expression mapper; call it before the profiles are added.</summary>
		public static IMapperConfigurationExpression AddExpressionMapping(this IMapperConfigurationExpression config)
		{
			config.Mappers.Insert(0, new ExpressionMapper());
			return config;
		}

		/// <summary>Translates a lambda to the lambda type TDestDelegate (e.g. Expression&lt;Func&lt;TTo, bool&gt;&gt;).</summary>
		public static TDestDelegate MapExpression<TDestDelegate>(this IMapper mapper, LambdaExpression expression)
			where TDestDelegate : LambdaExpression
		{
			return expression == null ? null : (TDestDelegate)ExpressionMapper.Translate(mapper.ConfigurationProvider, expression, typeof(TDestDelegate));
		}
	}

	public class ExpressionMapper : IObjectMapper
	{
		private static readonly MethodInfo MapMethod = typeof(ExpressionMapper).GetMethod(nameof(Map), BindingFlags.Public | BindingFlags.Static);

		public bool IsMatch(TypePair context)
		{
			return typeof(LambdaExpression).IsAssignableFrom(context.SourceType) && context.SourceType != typeof(LambdaExpression)
				&& typeof(LambdaExpression).IsAssignableFrom(context.DestinationType) && context.DestinationType != typeof(LambdaExpression);
		}

		public Expression MapExpression(IConfigurationProvider configurationProvider, ProfileMap profileMap, IMemberMap memberMap,
			Expression sourceExpression, Expression destExpression, Expression contextExpression)
		{
			return Expression.Convert(
				Expression.Call(MapMethod, Expression.Constant(configurationProvider, typeof(IConfigurationProvider)),
					Expression.Convert(sourceExpression, typeof(LambdaExpression)), Expression.Constant(destExpression.Type, typeof(Type))),
				destExpression.Type);
		}

		public static LambdaExpression Map(IConfigurationProvider configurationProvider, LambdaExpression source, Type destinationType)
		{
			return source == null ? null : Translate(configurationProvider, source, destinationType);
		}

		public static LambdaExpression Translate(IConfigurationProvider config, LambdaExpression source, Type destinationLambdaType)
		{
			var delegateType = destinationLambdaType.IsGenericType && destinationLambdaType.GetGenericTypeDefinition() == typeof(Expression<>)
				? destinationLambdaType.GetGenericArguments()[0]
				: destinationLambdaType;
			var invoke = delegateType.GetMethod("Invoke");
			var destParams = invoke.GetParameters();
			var newParams = source.Parameters.Select((p, i) => Expression.Parameter(i < destParams.Length ? destParams[i].ParameterType : p.Type, p.Name)).ToList();
			var visitor = new Visitor(config, source.Parameters.Zip(newParams, (o, n) => new KeyValuePair<ParameterExpression, ParameterExpression>(o, n)).ToDictionary(kv => kv.Key, kv => kv.Value));
			var body = Visitor.Coerce(visitor.Visit(source.Body), invoke.ReturnType);
			return Expression.Lambda(delegateType, body, newParams);
		}

		private class Visitor : ExpressionVisitor
		{
			private readonly IConfigurationProvider _config;
			private readonly Dictionary<ParameterExpression, ParameterExpression> _params;

			public Visitor(IConfigurationProvider config, Dictionary<ParameterExpression, ParameterExpression> parameters)
			{
				_config = config;
				_params = parameters;
			}

			protected override Expression VisitParameter(ParameterExpression node)
			{
				ParameterExpression mapped;
				return _params.TryGetValue(node, out mapped) ? mapped : node;
			}

			protected override Expression VisitMember(MemberExpression node)
			{
				if (node.Expression == null)
					return node;
				var inner = Visit(node.Expression);
				if (inner.Type == node.Expression.Type)
					return node.Update(inner);
				return MapMember(inner, node.Expression.Type, node.Member);
			}

			private Expression MapMember(Expression newOwner, Type oldOwnerType, MemberInfo member)
			{
				// 1. How the map new -> old fills the member.
				var back = _config.ResolveTypeMap(newOwner.Type, oldOwnerType);
				var pm = back?.PropertyMaps.LastOrDefault(p => p.DestinationMember != null && p.DestinationMember.Name == member.Name && !p.Ignored);
				if (pm != null)
				{
					if (pm.CustomMapExpression != null)
						return new Replacer(pm.CustomMapExpression.Parameters[0], newOwner).Visit(pm.CustomMapExpression.Body);
					var chain = pm.SourceMembers?.ToList();
					if (chain != null && chain.Count > 0)
						return chain.Aggregate(newOwner, (e, m) => m is MethodInfo mi ? (Expression)Expression.Call(e, mi) : Expression.MakeMemberAccess(e, m));
				}
				// 2. The member that the map old -> new fills from this member.
				var forward = _config.ResolveTypeMap(oldOwnerType, newOwner.Type);
				var fm = forward?.PropertyMaps.FirstOrDefault(p => !p.Ignored && p.DestinationMember != null &&
					((p.CustomMapExpression == null && p.SourceMembers != null && p.SourceMembers.Count() == 1 && p.SourceMembers.First().Name == member.Name)
					 || (p.CustomMapExpression != null && StripConvert(p.CustomMapExpression.Body) is MemberExpression me && me.Member.Name == member.Name && me.Expression is ParameterExpression)));
				if (fm != null)
					return Expression.MakeMemberAccess(newOwner, fm.DestinationMember);
				// 3. Same name.
				var same = (MemberInfo)newOwner.Type.GetProperty(member.Name) ?? newOwner.Type.GetField(member.Name);
				if (same != null)
					return Expression.MakeMemberAccess(newOwner, same);
				throw new InvalidOperationException("Expression mapping: no map gives " + oldOwnerType.Name + "." + member.Name + " on " + newOwner.Type.Name + ".");
			}

			protected override Expression VisitBinary(BinaryExpression node)
			{
				var left = Visit(node.Left);
				var right = Visit(node.Right);
				var conversion = node.Conversion == null ? null : (LambdaExpression)Visit(node.Conversion);
				if (left.Type != right.Type && node.NodeType != ExpressionType.Coalesce && node.NodeType != ExpressionType.ArrayIndex)
				{
					if (right is ConstantExpression || right.Type == typeof(object))
						right = Coerce(right, left.Type);
					else if (left is ConstantExpression)
						left = Coerce(left, right.Type);
					else if (Nullable.GetUnderlyingType(left.Type) == right.Type)
						right = Expression.Convert(right, left.Type);
					else if (Nullable.GetUnderlyingType(right.Type) == left.Type)
						left = Expression.Convert(left, right.Type);
					else
						right = Coerce(right, left.Type);
				}
				if (left == node.Left && right == node.Right && conversion == node.Conversion)
					return node;
				var liftToNull = node.IsLiftedToNull;
				return Expression.MakeBinary(node.NodeType, left, right, liftToNull, node.Method != null && node.Method.GetParameters()[0].ParameterType == left.Type ? node.Method : null, conversion);
			}

			protected override Expression VisitUnary(UnaryExpression node)
			{
				var operand = Visit(node.Operand);
				if (operand == node.Operand)
					return node;
				switch (node.NodeType)
				{
					case ExpressionType.Convert:
					case ExpressionType.ConvertChecked:
						return Coerce(operand, node.Type);
					case ExpressionType.Quote:
						return Expression.Quote(operand);
					case ExpressionType.Not:
						return Expression.Not(operand);
					default:
						return Expression.MakeUnary(node.NodeType, operand, node.Type == node.Operand.Type ? operand.Type : node.Type);
				}
			}

			protected override Expression VisitMethodCall(MethodCallExpression node)
			{
				var obj = node.Object == null ? null : Visit(node.Object);
				var args = node.Arguments.Select(Visit).ToList();
				if (obj == node.Object && args.SequenceEqual(node.Arguments))
					return node;
				var method = node.Method;
				if (obj != null && obj.Type != node.Object.Type)
					method = obj.Type.GetMethod(method.Name, method.GetParameters().Select(p => p.ParameterType).ToArray()) ?? method;
				var ps = method.GetParameters();
				for (var i = 0; i < args.Count; i++)
					args[i] = Coerce(args[i], ps[i].ParameterType);
				if (obj != null && !method.DeclaringType.IsAssignableFrom(obj.Type))
					obj = Coerce(obj, method.DeclaringType);
				return Expression.Call(obj, method, args);
			}

			protected override Expression VisitConditional(ConditionalExpression node)
			{
				var test = Coerce(Visit(node.Test), typeof(bool));
				var ifTrue = Visit(node.IfTrue);
				var ifFalse = Coerce(Visit(node.IfFalse), ifTrue.Type);
				return Expression.Condition(test, ifTrue, ifFalse);
			}

			protected override Expression VisitLambda<TDelegate>(Expression<TDelegate> node)
			{
				var body = Visit(node.Body);
				var parameters = node.Parameters.Select(p => (ParameterExpression)Visit(p)).ToList();
				if (body == node.Body && parameters.SequenceEqual(node.Parameters))
					return node;
				return Expression.Lambda(Coerce(body, node.ReturnType), parameters);
			}

			private static Expression StripConvert(Expression e)
			{
				while (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked)
					e = ((UnaryExpression)e).Operand;
				return e;
			}

			/// <summary>The expression as the type wanted: constants are converted in .NET, the rest by a Convert node.</summary>
			public static Expression Coerce(Expression e, Type type)
			{
				if (e.Type == type || (type.IsAssignableFrom(e.Type) && !e.Type.IsValueType))
					return e;
				if (e is ConstantExpression c)
				{
					var target = Nullable.GetUnderlyingType(type) ?? type;
					object value = c.Value;
					if (value != null && !target.IsInstanceOfType(value))
					{
						if (target.IsEnum)
							value = value is string s ? Enum.Parse(target, s, true) : Enum.ToObject(target, value);
						else if (target == typeof(string))
							value = value.ToString();
						else if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
							value = Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
					}
					if (value == null || target.IsInstanceOfType(value))
						return Expression.Constant(value, type);
				}
				var inner = StripConvert(e);
				if (inner.Type == type)
					return inner;
				return Expression.Convert(e, type);
			}
		}

		private class Replacer : ExpressionVisitor
		{
			private readonly ParameterExpression _from;
			private readonly Expression _to;

			public Replacer(ParameterExpression from, Expression to)
			{
				_from = from;
				_to = to;
			}

			protected override Expression VisitParameter(ParameterExpression node)
			{
				return node == _from ? _to : node;
			}
		}
	}
}

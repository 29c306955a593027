/*
 * Pulls reflection members out of lambda expressions and replays a captured method call against a
 * target object. GetField, GetProperty and GetMethod all go through GetMember and keep its result
 * only when it is the requested member kind, otherwise returning null.
 */
namespace Caramel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    /// <summary>
    /// Extentions for Expression.
    /// </summary>
    public static class ExpressionExtensions
    {
        /// <summary>
        /// Reads the method call in the lambda body, evaluates each argument to a value, then
        /// invokes that method on target by reflection and returns its result.
        /// </summary>
        public static object Invoke<T>(this Expression<Action<T>> expression, T target)
        {
            var call = expression.Body as MethodCallExpression;
            var arguments = new List<object>();

            foreach (var argument in call.Arguments)
            {
                // Constants are used directly; any other argument, such as a captured variable, is
                // wrapped in a parameterless lambda, compiled and run to get its current value.
                var constant = argument as ConstantExpression;
                if (constant != null)
                    arguments.Add(constant.Value);
                else
                {
                    // The conversion to object boxes value-type arguments so every argument
                    // expression fits Func<object>.
                    var lambda = Expression.Lambda<Func<object>>(Expression.Convert(argument, typeof(object)));
                    var compiled = lambda.Compile();
                    arguments.Add(compiled());
                }
            }

            return call.Method.Invoke(target, arguments.ToArray());
        }

        /// <summary>
        /// Extension method for retrieving the <see cref="FieldInfo">field</see> of the PropertyExpression.
        /// </summary>
        /// <param name="lambdaExpression">The expression.</param>
        /// <returns>
        /// A <see cref="FieldInfo">field</see> related to the property
        /// </returns>
        public static FieldInfo GetField(this LambdaExpression lambdaExpression)
        {
            return GetMember(lambdaExpression) as FieldInfo;
        }

        /// <summary>
        /// Extension method for retrieving the <see cref="PropertyInfo">property</see> of the PropertyExpression.
        /// </summary>
        /// <param name="lambdaExpression">The expression.</param>
        /// <returns>
        /// A <see cref="PropertyInfo">property</see> related to the property
        /// </returns>
        public static PropertyInfo GetProperty(this LambdaExpression lambdaExpression)
        {
            return GetMember(lambdaExpression) as PropertyInfo;
        }

        public static MethodInfo GetMethod(this LambdaExpression lambdaExpression)
        {
            return GetMember(lambdaExpression) as MethodInfo;
        }

        /// <summary>
        /// Walks down from the lambda: the Lambda node steps into its body, Convert nodes are
        /// unwrapped, and the first Call or MemberAccess node yields its member. For x =&gt;
        /// (object)x.Age the path is Lambda, Convert, MemberAccess, returning Age. Any other node
        /// ends the loop with null.
        /// </summary>
        public static MemberInfo GetMember(this LambdaExpression lambdaExpression)
        {
            Expression expression = lambdaExpression;
            var done = false;

            while (!done)
            {
                switch (expression.NodeType)
                {
                    case ExpressionType.Lambda:
                        expression = lambdaExpression.Body;
                        break;

                    case ExpressionType.Call:
                        return ((MethodCallExpression)expression).Method;

                    case ExpressionType.Convert:
                        expression = ((UnaryExpression)expression).Operand;
                        break;

                    case ExpressionType.MemberAccess:
                        return ((MemberExpression)expression).Member;

                    default:
                        done = true;
                        break;
                }
            }

            return null;
        }
    }
}

namespace Caramel
{
    using System.Linq.Expressions;
    using System.Reflection;

    /// <summary>
    /// For retrieving metadata of a member.
    /// </summary>
    /// <typeparam name="T">Type where the MemeberInfo will return the metadata for.</typeparam>
    public static class Reflection<T>
    {
        #region Methods

        /// <summary>
        /// Specialized method from returning a <see cref="FieldInfo">field</see>.
        /// </summary>
        /// <param name="expression">The expression that points to the field</param>
        /// <returns>A <see cref="FieldInfo">field</see> related to the property</returns>
        public static FieldInfo GetField(Expression<System.Func<T, object>> expression)
        {
            // Returns null when the expression does not end in a field.
            return expression.GetField();
        }

        /// <summary>
        /// Specialized method from returning a <see cref="PropertyInfo">property</see>.
        /// </summary>
        /// <param name="expression">The expression that point to the property</param>
        /// <returns>A <see cref="PropertyInfo">property</see> related to the property</returns>
        public static PropertyInfo GetProperty(Expression<System.Func<T, object>> expression)
        {
            return expression.GetProperty();
        }

        /// <summary>
        /// The expression must be a call that returns a value, such as x =&gt; x.ToString(). A void
        /// method does not fit Func&lt;T, object&gt;.
        /// </summary>
        public static MethodInfo GetMethod(Expression<System.Func<T, object>> expression)
        {
            return expression.GetMethod();
        }

        public static MemberInfo GetMember(Expression<System.Func<T, object>> expression)
        {
            // Returns null for bodies other than a member access or a call.
            return expression.GetMember();
        }

        #endregion Methods
    }
}

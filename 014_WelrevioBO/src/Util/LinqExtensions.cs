/*
 * Sorts and filters a sequence by a property path given as text, building the LINQ expression tree
 * at run time. Both methods split the path on dots and chain Expression.Property from a parameter
 * p, so "Customer.Name" becomes p.Customer.Name. They then call the Queryable operator through the
 * sequence's query provider. For an in-memory list that provider compiles the lambda and runs it
 * when the result is enumerated.
 */
using System.Collections.Generic;
using System;
using System.Linq.Expressions;
using System.Linq;

namespace Welrevio.BO.Util
{
    public static class LinqExtensions
    {
        /// <summary>
        /// Returns the input unchanged when no column is given. A direction of "asc", in any case,
        /// sorts ascending; every other value sorts descending.
        /// </summary>
        public static IEnumerable<T> OrderBy<T>(this IEnumerable<T> collection, string sortColumn, string direction, Type parentType)
        {
            if (string.IsNullOrWhiteSpace(sortColumn))
            {
                return collection;
            }

            var queryable = collection.AsQueryable();
            var queryType = queryable.ElementType;

            var method = string.Format("OrderBy{0}", direction.ToLower() == "asc" ? "" : "descending");
            ParameterExpression parameter = Expression.Parameter(queryType, "p");
            MemberExpression parameterExpression = null;

            // Each segment must name a public property of the type reached so far, or
            // Expression.Property throws ArgumentException.
            foreach (var item in sortColumn.Split('.'))
            {
                parameterExpression = Expression.Property(parameterExpression == null ? parameter : parameterExpression, item);
            }

            var selectorExpression = Expression.Lambda(parameterExpression, new ParameterExpression[] { parameter });

            // The type arguments are the element type and the last property's type, so a DateTime
            // path binds OrderBy<T, DateTime>. Quote passes the lambda as the expression tree that
            // Queryable expects.
            var callToSort = Expression.Call(typeof(Queryable), method, new Type[] { queryType, parameterExpression.Type }, queryable.Expression, Expression.Quote(selectorExpression));

            return queryable.Provider.CreateQuery<T>(callToSort).AsEnumerable();
        }

        /// <summary>
        /// Unlike OrderBy, an empty column returns the input unfiltered. When parentType is given,
        /// the path is resolved on that type instead of on the element type.
        /// </summary>
        public static IEnumerable<T> Where<T>(this IEnumerable<T> collection,  string column, object value, WhereOperation operation, Type parentType)
        {
            var queryable = collection.AsQueryable<T>();

            if(String.IsNullOrEmpty(column))
            {
                return queryable;
            }

            var queryType = parentType ?? queryable.ElementType;

            var parameter = Expression.Parameter(queryType, "p");
            MemberExpression parameterExpression = null;

            foreach(var item in column.Split('.'))
            {
                parameterExpression = Expression.Property(parameterExpression == null ? parameter : parameterExpression, item);
            }

            // Nullable is unwrapped for the conversion, and the constant is then typed as the
            // property type so both operands match. Example: for an int? property and value "5",
            // ChangeType gives int 5 and the constant is int? 5. A value that cannot convert
            // throws here, and null converts only for reference-type properties.
            Type nullableConvertedType = Nullable.GetUnderlyingType(parameterExpression.Type) ?? parameterExpression.Type;

            var filter = Expression.Constant(Convert.ChangeType(value, nullableConvertedType), parameterExpression.Type);

            Expression expression = null;
            LambdaExpression lambda = null;
            // Set by the negated string cases, which build the positive match and subtract it from
            // the input instead of wrapping it in Not.
            var shouldNegateAndEqual = false;

            switch(operation)
            {
                case WhereOperation.Equal:
                   expression = Expression.Equal(parameterExpression, filter);
                   lambda = Expression.Lambda(expression, parameter);
                 break;
                case WhereOperation.NotEqual:
                   expression = Expression.NotEqual(parameterExpression, filter);
                   lambda = Expression.Lambda(expression, parameter);
                 break;
                 case WhereOperation.LessThan:
                   expression = Expression.LessThan(parameterExpression, filter);
                   lambda = Expression.Lambda(expression, parameter);
                 break;
                 case WhereOperation.LessThanOrEqual:
                   expression = Expression.LessThanOrEqual(parameterExpression, filter);
                   lambda = Expression.Lambda(expression, parameter);
                 break;
                 case WhereOperation.GreaterThan:
                   expression = Expression.GreaterThan(parameterExpression, filter);
                   lambda = Expression.Lambda(expression, parameter);
                 break;
                 case WhereOperation.GreaterThanOrEqual:
                   expression = Expression.GreaterThanOrEqual(parameterExpression, filter);
                   lambda = Expression.Lambda(expression, parameter);
                 break;
                 // The string cases call the method on the property and pass the raw value, not
                 // the converted constant, so they need a string property and a string value.
                 // Under LINQ to Objects, a null property value throws when the filter runs.
                 case WhereOperation.BeginsWith:
                   expression = Expression.Call(parameterExpression, typeof(string).GetMethod("StartsWith", new Type[] {typeof(string)}), Expression.Constant(value));
                   lambda = Expression.Lambda(expression, parameter);
                 break;
                 case WhereOperation.DoesNotBeginWith:
                   expression = Expression.Call(parameterExpression, typeof(string).GetMethod("StartsWith", new Type[] {typeof(string)}), Expression.Constant(value));
                   lambda = Expression.Lambda(expression, parameter);
                   shouldNegateAndEqual = true;
                 break;
                 case WhereOperation.EndsWith:
                   expression = Expression.Call(parameterExpression, typeof(string).GetMethod("EndsWith", new Type[] {typeof(string)}), Expression.Constant(value));
                   lambda = Expression.Lambda(expression, parameter);
                 break;
                 case WhereOperation.DoesNotEndWith:
                   expression = Expression.Call(parameterExpression, typeof(string).GetMethod("EndsWith", new Type[] {typeof(string)}), Expression.Constant(value));
                   lambda = Expression.Lambda(expression, parameter);
                   shouldNegateAndEqual = true;
                 break;
                 case WhereOperation.Contains:
                   expression = Expression.Call(parameterExpression, typeof(string).GetMethod("Contains"), Expression.Constant(value));
                   lambda = Expression.Lambda(expression, parameter);
                 break;
                 case WhereOperation.DoesNotContain:
                   expression = Expression.Call(parameterExpression, typeof(string).GetMethod("Contains"), Expression.Constant(value));
                   lambda = Expression.Lambda(expression, parameter);
                   shouldNegateAndEqual = true;
                 break;
            }

            var callWhere = Expression.Call(typeof(Queryable), "Where", new Type[] { queryType }, queryable.Expression, lambda);

            // Except uses default equality and returns distinct items, so equal items repeated in
            // the input appear only once in the negated result.
            if(shouldNegateAndEqual)
            {
                return collection.Except(queryable.Provider.CreateQuery<T>(callWhere).AsEnumerable());
            }

            return queryable.Provider.CreateQuery<T>(callWhere).AsEnumerable();
        }
    }
}

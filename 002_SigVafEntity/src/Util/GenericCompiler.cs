/*
 * Builds reflection-driven helpers over any type T: compiled sort-key selectors, equality or
 * substring predicates from text filters, and the filling of a DataTable from a list. Property
 * paths are dotted names resolved one segment at a time with Expression.Property. Each segment
 * must name a public property of the previous segment's type, or building throws
 * ArgumentException. The three methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace SigVaf.Entity.Util
{
    public class GenericCompiler<T>
    {
		/// <summary>
		/// Example: sortBy "A.B" builds child =&gt; (object)child.A.B, and the path is resolved
		/// once here. Boxing to object gives every key one return type. A null value partway along
		/// the path makes the delegate throw NullReferenceException when it is called.
		/// </summary>
		public Func<T, object> GenerateSort(string sortBy)
		{
			// The first step is to set up the expression:
			// input object
			var arg = Expression.Parameter(typeof(T), "child");

			// start building the expression
            var childPropertyArray = sortBy.Split('.');//would give you an array of names of the child properties / objects eg: employee.managerinfo.name would give you employee, managerinfo, name
			Expression childPropertyExpr = arg;

			foreach (string t in childPropertyArray)
			{
				childPropertyExpr = Expression.Property(childPropertyExpr, t);
			}

			// convert to "object" so that we can return any property
			Expression sortExpression = Expression.Convert(childPropertyExpr, typeof(object));

			// construct the lambda expression to be compiled
			var lambda = Expression.Lambda<Func<T, object>>(sortExpression, new ParameterExpression[] { arg });

			// Compile the expression
			var compiledSort = lambda.Compile();
			// Each call compiles a new delegate; nothing is cached between calls.
			return compiledSort;
		}

        /// <summary>
        /// Turns each filter whose value is not blank into one predicate, all sharing the same
        /// parameter; a null or empty dictionary gives an empty list. Example with T as
        /// GridNotificacoesModel and {"login":"adm","mesReferencia":"3","nomeArquivo":" "}: two
        /// filters, child =&gt; child.login.Contains("adm") and child =&gt;
        /// (int)child.mesReferencia == 3.
        /// </summary>
        public List<Expression<Func<T, bool>>> SetWhere(Dictionary<string, string> clauseWhere = null)
        {
            var filters = new List<Expression<Func<T, bool>>>();

            var param = Expression.Parameter(typeof(T), "child");

            if (clauseWhere != null)
            {
                foreach (var clause in clauseWhere)
                {
                    // A blank or whitespace value means no filter for that key, so no parsing is
                    // attempted.
                    if (!string.IsNullOrWhiteSpace(clause.Value))
                    {
                        var array = clause.Key.Split('.');
                        Expression memberExpression = param;
                        foreach (var propertyName in array)
                        {
                            memberExpression = Expression.Property(memberExpression, propertyName);
                        }
                        ConstantExpression constantExpression = null;
                        var type = memberExpression.Type;

                        // Parsing uses the current culture. A value that fails to parse or
                        // overflows throws out of SetWhere, so one bad entry loses the whole list.
                        switch (type.Name)
                        {
                            case "String":
                                // Strings get a substring match instead of equality; run in
                                // memory, string.Contains is case-sensitive.
                                constantExpression = Expression.Constant(clause.Value.ToString());

                                var method = typeof(string).GetMethod("Contains", new Type[] { typeof(string) });
                                var methodCallExpression = Expression.Call(memberExpression, method, constantExpression);

                                filters.Add(Expression.Lambda<Func<T, bool>>(methodCallExpression, param));
                                // The continue skips the Equal step below, because the Contains
                                // lambda has already been added.
                                continue;
                            case "Int16":
                                constantExpression = Expression.Constant(short.Parse(clause.Value));                                
                                break;
                            case "Int64":
                                constantExpression = Expression.Constant(long.Parse(clause.Value));
                                break;
                            case "Int32":
                                constantExpression = Expression.Constant(int.Parse(clause.Value));
                                break;
                            case "Boolean":
                                // Boolean.Parse accepts "true" or "false" in any letter case.
                                constantExpression = Expression.Constant(Boolean.Parse(clause.Value));
                                break;
                            case "Nullable`1":
                                var isTyped = type.GenericTypeArguments.Count() > 0 ? true : false;

                                if (isTyped)
                                {
                                    if (type.GenericTypeArguments[0].FullName.Equals("System.Int16"))
                                    {
                                        constantExpression = Expression.Constant(Int16.Parse(clause.Value));
                                        // Converting the member to the underlying type gives both
                                        // operands of Expression.Equal the same type, which
                                        // Expression.Equal requires.
                                        memberExpression = Expression.Convert(memberExpression, typeof(Int16));
                                        // This break leaves the switch, so the general nullable
                                        // fallback below is skipped.
                                        break;
                                    }
                                    else if (type.GenericTypeArguments[0].FullName.Equals("System.Int32"))
                                    {
                                        constantExpression = Expression.Constant(Int32.Parse(clause.Value));
                                        memberExpression = Expression.Convert(memberExpression, typeof(Int32));
                                        break;
                                    }
                                    else if (type.GenericTypeArguments[0].FullName.Equals("System.Int64"))
                                    {
                                        constantExpression = Expression.Constant(Int64.Parse(clause.Value));
                                        memberExpression = Expression.Convert(memberExpression, typeof(Int64));
                                        break;
                                    }
                                }

                                // Any other nullable type is parsed and cast as its underlying type.
                                constantExpression = Expression.Constant(Convert.ChangeType(clause.Value, type.GenericTypeArguments[0]));
                                // Example: for a decimal? member, "2.5" is parsed as a decimal by
                                // Convert.ChangeType under a dot-separator culture and compared as
                                // a decimal.
                                memberExpression = Expression.Convert(memberExpression, type.GenericTypeArguments[0]);
                                break;
                            // Types not listed, such as DateTime or decimal, are parsed as their own type.
                            default:
                                // Convert.ChangeType parses with the current culture, and target
                                // types it cannot convert to throw InvalidCastException.
                                constantExpression = Expression.Constant(Convert.ChangeType(clause.Value, type));
                                break;
                        }

                        BinaryExpression e1 = Expression.Equal(memberExpression, constantExpression);

                        filters.Add(Expression.Lambda<Func<T, bool>>(e1, param));
                    }
                }
            }

            return filters;
        }

        /// <summary>
        /// Appends one row per item to the given table and returns that same instance. The table
        /// must already have a column named after every public property of T, or a missing column
        /// throws. Properties are read from typeof(T), so properties that exist only on subclasses
        /// are ignored. Null values, including empty nullables, are written as DBNull, and an empty
        /// list leaves the table unchanged.
        /// </summary>
        public DataTable getDataTable(IEnumerable<T> list, DataTable table)
        {
            Type type = typeof(T);
            var properties = type.GetProperties();

            foreach (T item in list)
            {
                DataRow row = table.NewRow();

                foreach (var property in properties)
                {
                    var obj = property.GetValue(item, null);
                    row[property.Name] = obj ?? DBNull.Value; 
                }

                // Rows are added one at a time, so an exception partway through leaves the earlier
                // rows in the table.
                table.Rows.Add(row);
            }

            return table;
        }
    }
}

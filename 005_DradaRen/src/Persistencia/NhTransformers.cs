/*
 * Lets NHibernate queries return rows as ExpandoObject instances. Each column alias becomes a
 * dynamic property holding that column's value. TransformList returns the list unchanged because
 * the per-row work already happens in TransformTuple. DynamicList attaches this transformer to an
 * IQuery and lists the results as dynamic.
 */
using NHibernate.Transform;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;

namespace DradaRen.Persistencia
{
    public static class NhTransformers
    {
        public static readonly IResultTransformer ExpandoObject;

        static NhTransformers()
        {
            ExpandoObject = new ExpandoObjectResultSetTransformer();
        }

        private class ExpandoObjectResultSetTransformer : IResultTransformer
        {
            public IList TransformList(IList collection)
            {
                return collection;
            }

            public object TransformTuple(object[] tuple, string[] aliases)
            {
                dynamic expandoObject = new ExpandoObject();
                var dictionary = (IDictionary<string, object>)expandoObject;

                for (var i = 0; i < tuple.Length; i++)
                {
                    var alias = aliases[i];
                    // Columns without an alias are skipped, so they never appear on the dynamic
                    // object. A repeated alias keeps the last value.
                    if (alias != null)
                    {
                        dictionary[alias] = tuple[i];
                    }
                }

                return expandoObject;
            }
        }
    }

    public static class NHibernateExtensions
    {
        public static IList<dynamic> DynamicList(this NHibernate.IQuery query)
        {
            return query.SetResultTransformer(NhTransformers.ExpandoObject).List<dynamic>();
        }
    }
}

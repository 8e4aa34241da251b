/*
 * Newtonsoft.Json contract resolver, shared as one static instance, that serializes base-class
 * properties before the ones derived classes add.
 */
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineTra
{
    public class BaseFirstContractResolver : DefaultContractResolver
    {
        private static BaseFirstContractResolver instance;
        static BaseFirstContractResolver()
        {
            instance = new BaseFirstContractResolver();
        }
        public static BaseFirstContractResolver Instance => instance;
        protected override IList<JsonProperty> CreateProperties(Type type, Newtonsoft.Json.MemberSerialization memberSerialization)
        {
            var props = base.CreateProperties(type, memberSerialization);
            // Sorts by how deep the declaring type is: for B : A, A's properties (chain A, Object
            // = 2) come before B's (3), and the stable OrderBy keeps the order within each type.
            return props?.OrderBy(p => p.DeclaringType.BaseTypesAndSelf().Count()).ToList();
        }
    }
}

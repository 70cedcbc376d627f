// A stand-in for the maker's CreatechFramework, which no registry serves: written from its callers.
using System;

namespace CreatechFramework.EntityBase
{
    /// <summary>
    /// Names an entity and holds the query whose result set fills it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CreaEntityAttribute : Attribute
    {
        public CreaEntityAttribute(string name, string entityType, string query)
        {
            Name = name;
            EntityType = entityType;
            Query = query;
        }

        public string Name { get; }
        public string EntityType { get; }
        public string Query { get; }
    }
}

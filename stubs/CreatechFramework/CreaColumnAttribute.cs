// A stand-in for the maker's CreatechFramework, which no registry serves: written from its callers.
using System;

namespace CreatechFramework.EntityBase
{
    /// <summary>
    /// Binds a property to the result-set column whose alias is Name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CreaColumnAttribute : Attribute
    {
        public CreaColumnAttribute(string name, string typeName, bool isNullable, int length, int order)
        {
            Name = name;
            TypeName = typeName;
            IsNullable = isNullable;
            Length = length;
            Order = order;
        }

        public string Name { get; }
        public string TypeName { get; }
        public bool IsNullable { get; }
        public int Length { get; }
        public int Order { get; }
    }
}

// Stand-in for SharpSerializer (ITypeNameConverter): turns types into the names written to the data and back.
using System;

namespace Polenter.Serialization.Advanced.Serializing
{
    public interface ITypeNameConverter
    {
        string ConvertToTypeName(Type type);
        Type ConvertToType(string typeName);
    }
}

/*
 * Declares a delegate that creates an object from a params argument array.
 */
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace Newtonsoft.Json.Serialization
{
    public delegate object ObjectConstructor<T>(params object[] args);
}

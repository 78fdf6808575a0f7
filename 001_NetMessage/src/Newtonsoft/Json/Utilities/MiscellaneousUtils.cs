using Newtonsoft.Json;
#if !(NET20 || NET35)
#endif

namespace Newtonsoft.Json.Utilities
{
    internal delegate T Creator<T>();
}

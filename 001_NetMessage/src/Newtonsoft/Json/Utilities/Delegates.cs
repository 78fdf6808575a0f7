/*
 * Declares a parameterless delegate that returns an object, and a delegate called on a target with
 * params arguments.
 */
namespace Newtonsoft.Json.Utilities
{
    public delegate object D1();

    internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);
}

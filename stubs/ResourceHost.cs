// Stand-in for the host of the engine and of the resource stream that holds the step bodies.
// That stream is not part of this project, so an empty one is handed on.
using System.IO;

internal static class ResourceHost
{
    private static readonly MethodInterpreter engine = new MethodInterpreter();

    public static MethodInterpreter GetEngine()
    {
        return engine;
    }

    public static Stream GetResourceStream()
    {
        return Stream.Null;
    }
}

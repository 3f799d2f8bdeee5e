// Stand-in for the engine that runs the program's steps. The step bodies are kept in a resource
// stream that this project does not hold, so no step is run here: Execute does nothing, and
// Evaluate hands the calling member the default value of its result type.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

internal sealed class MethodInterpreter
{
    public void Execute(Stream stream, string key, object[] args)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public object Evaluate(Stream stream, string key, object[] args)
    {
        Type result = ((MethodInfo)new StackFrame(1).GetMethod()).ReturnType;
        return result.IsValueType ? Activator.CreateInstance(result) : null;
    }
}

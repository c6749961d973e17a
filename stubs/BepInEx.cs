// Plain stand-in for the BepInEx mod loader (the host), which is not served here:
// only the attributes and the plug-in base class that the two plug-ins use.
using System;
using System.Reflection;

namespace BepInEx;

[AttributeUsage(AttributeTargets.Class)]
public sealed class BepInPlugin(string guid, string name, string version) : Attribute
{
    public string Name { get; } = name;
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class BepInDependency(string guid) : Attribute;

public abstract class BaseUnityPlugin
{
    protected BaseUnityPlugin() => Logger = new LogSource(GetType().GetCustomAttribute<BepInPlugin>()?.Name);

    protected LogSource Logger { get; }
}

// Writes one console line a message, naming the level and the plug-in.
public sealed class LogSource(string name)
{
    public void LogInfo(object data) => Write("Info", data);
    public void LogWarning(object data) => Write("Warning", data);
    public void LogError(object data) => Write("Error", data);

    private void Write(string level, object data) => Console.WriteLine($"[{level}: {name}] {data}");
}

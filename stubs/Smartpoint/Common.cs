// Stand-in for the host's SDK: the plug-in's attributes and base class.
using System;

namespace Travelport.Smartpoint.Common
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SmartPointPluginAttribute : Attribute
    {
        public string Developer { get; set; }
        public string Company { get; set; }
        public string Description { get; set; }
        public string Version { get; set; }
        public string Build { get; set; }
    }

    /// <summary>
    /// The host creates the plug-in and calls Execute once.
    /// </summary>
    public abstract class HostPlugin
    {
        public abstract void Execute();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewAttribute : Attribute
    {
        public Type ViewType { get; set; }
    }
}

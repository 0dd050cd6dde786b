// Stand-in for the Unity engine: namespaces src imports without using their types, and the Assertions exception it aliases.
using System;

namespace UnityEngine.Events { internal static class NamespaceMarker { } }

namespace UnityEngine.Profiling { internal static class NamespaceMarker { } }

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message, string userMessage) : base(message + (userMessage == null ? "" : "\n" + userMessage)) { }
    }
}

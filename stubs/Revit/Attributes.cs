// Stand-in for the Revit API (the CAD host is not available here): only what the add-in calls.
using System;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Automatic, Manual, ReadOnly }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; }
    }
}

namespace Autodesk.Revit.Exceptions
{
    public class InvalidOperationException : System.InvalidOperationException
    {
        public InvalidOperationException(string message) : base(message) { }
    }

    public class ArgumentException : System.ArgumentException
    {
        public ArgumentException(string message) : base(message) { }
    }

    public class ModificationOutsideTransactionException : InvalidOperationException
    {
        public ModificationOutsideTransactionException() : base("Modification of the document is forbidden outside a transaction.") { }
    }

    public class OperationCanceledException : System.OperationCanceledException
    {
        public OperationCanceledException(string message) : base(message) { }
    }
}

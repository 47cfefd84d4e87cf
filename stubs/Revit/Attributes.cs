// Stand-in for the Revit API (the CAD host is not available here): only what the add-in calls.
using System;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Automatic, Manual, ReadOnly }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; }
    }
}

namespace Autodesk.Revit.Exceptions
{
    public partial class InvalidOperationException : System.InvalidOperationException
    {
        /// <summary>
        /// This stub's exception derives from System.InvalidOperationException, but Revit's derives
        /// from its own ApplicationException, so only this stub's is caught as the system type.
        /// </summary>
        public InvalidOperationException(string message) : base(message) { }
    }

    public partial class ArgumentException : System.ArgumentException
    {
        public ArgumentException(string message) : base(message) { }
    }

    public partial class ModificationOutsideTransactionException : InvalidOperationException
    {
        public ModificationOutsideTransactionException() : base("Modification of the document is forbidden outside a transaction.") { }
    }

    public partial class OperationCanceledException : System.OperationCanceledException
    {
        public OperationCanceledException(string message) : base(message) { }
    }
}

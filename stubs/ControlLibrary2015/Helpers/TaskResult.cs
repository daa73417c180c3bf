// Stand-in for ControlLibrary2015.TaskResult from the maker's library ControlLibrary2015 (which we
// do not have), written from the program's calls: the outcome of an operation.
namespace ControlLibrary2015
{
    /// <summary>
    /// The outcome of an operation: whether it succeeded and a message (an error text, or on success
    /// whatever the operation returns, such as a response body or a file path). A new result has
    /// failed with an empty message until the operation sets it.
    /// </summary>
    public class TaskResult
    {
        public bool Success { get; set; }

        public string Message { get; set; } = string.Empty;
    }
}

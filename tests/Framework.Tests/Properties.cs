using Xunit;

// WinForms and the static caches in Common and Helper are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

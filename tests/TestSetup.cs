using Xunit;

// The app keeps its state in statics (settings, singletons, the host's activity stack): one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

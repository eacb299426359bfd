using Xunit;

// Windows Forms and NLog's global configuration are shared by all tests: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

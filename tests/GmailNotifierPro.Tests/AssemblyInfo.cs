using Xunit;

// The program keeps its settings, accounts and windows in static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

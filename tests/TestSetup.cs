using Xunit;

// The engine stand-in and the game's state are static: tests run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

using Xunit;

// Game state is static (singletons and the engine stand-in), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

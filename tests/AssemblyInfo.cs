using Xunit;

// The AI keeps a static pool of game states and static settings, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

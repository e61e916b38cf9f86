using Xunit;

// The tests share process-wide singletons of the program (TimeoutResourceManager, the CM runtime,
// service connections), as the program itself does: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

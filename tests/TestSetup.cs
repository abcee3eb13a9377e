using Xunit;

// Windows Forms under Mono wants one thread at a time: the tests of all classes run in turn.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

using Xunit;

// The program keeps one project connection in NorvaNia.Tool, as it did: tests that open project
// files run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

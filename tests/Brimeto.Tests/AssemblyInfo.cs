using Xunit;

// The XNP wrapper keeps its message registry in static state, as one application would, and the
// video link uses a fixed UDP port: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

using Xunit;

// The code under test reads Conf\ and Log\ relative to the working folder, which tests change.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

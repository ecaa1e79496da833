using Xunit;

// Every test uses the one local database that App.config names, and the forms' statics: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

using Xunit;

// The program's libraries keep their state in statics (card link, language, message look-up),
// as the program itself does, so test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

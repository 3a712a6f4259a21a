using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The test classes share one started program, so they run in one order, by name, wherever the tests are built.
[assembly: TestCollectionOrderer("ByName", "SyncroKnight.Tests")]
public class ByName : ITestCollectionOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
    {
        return collections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("TelveNix.Tests.CollectionOrderer", "TelveNix.Tests")]

namespace TelveNix.Tests
{
    /// <summary>
    /// The library tests run before the program session, which shares the same singletons, and
    /// closing the program comes last.
    /// </summary>
    public class CollectionOrderer : ITestCollectionOrderer
    {
        private static readonly string[] Order = { "Library", "Program", "Program closing" };

        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(collection => Array.IndexOf(Order, collection.DisplayName));
        }
    }
}

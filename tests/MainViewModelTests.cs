/*
 * Checks that MainViewModel seeds Data with one hundred users whose fields follow from their
 * index, and that each User setter raises PropertyChanged with its own name in the order set.
 */
using System.Collections.Generic;
using Xunit;

namespace WpfApplication6.Tests
{
    public class MainViewModelTests
    {
        [Fact]
        public void DataHoldsOneHundredGeneratedUsers()
        {
            var data = new MainViewModel().Data;

            Assert.Equal(100, data.Count);
            for (int p = 0; p < data.Count; p++)
            {
                Assert.Equal(p, data[p].Id);
                Assert.Equal("User " + p, data[p].UserName);
                // Index 6 is both active and approved, index 3 only approved, and index 4 only
                // active.
                Assert.Equal(p % 2 == 0, data[p].Active);
                Assert.Equal(p % 3 == 0, data[p].Approved);
            }
        }

        [Fact]
        public void EachSetterRaisesPropertyChangedWithItsOwnName()
        {
            var user = new User();
            var raised = new List<string>();
            user.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            user.Id = 1;
            user.UserName = "User 1";
            user.Active = true;
            user.Approved = true;

            // Comparing whole sequences also requires each setter to raise exactly once.
            Assert.Equal(new[] { "Id", "UserName", "Active", "Approved" }, raised);
        }
    }
}

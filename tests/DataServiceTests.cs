/*
 * Checks DataService's level table and its person sample. EngineTest gives each test a fresh data
 * folder, so each test reads the table as it first comes. Every check opens a new DataService, so
 * it reads what is on disk rather than what one instance holds. Rows pairs each row's ShiJian with
 * its Age.
 */
using System.Linq;
using Xunit;

public class DataServiceTests : EngineTest
{
    static DataService Open() => new DataService("GuanQiaXingXiSQL.db");

    static (string, int)[] Rows() => Open().GetQuanShuJu().Select(p => (p.ShiJian, p.Age)).ToArray();

    [Fact]
    public void ShippedTableIsCopiedAndUpdateFinishesALevel()
    {
        var fresh = Rows();
        Assert.Equal(15, fresh.Length);
        // A fresh table has 15 rows: Age 1 for the first row and 0 for the other 14.
        Assert.Equal(new[] { 1 }.Concat(Enumerable.Repeat(0, 14)), fresh.Select(r => r.Item2));

        Open().Update(1, "12.5");
        // Update(1, "12.5") stores the time and sets row 1 to Age 2, and it raises row 2 from 0 to
        // 1.
        Assert.Equal(new[] { ("12.5", 2), ("", 1), ("", 0) }, Rows().Take(3));

        // Replaying level 1 after level 2 is done keeps level 2's record.
        Open().Update(2, "8");
        Open().Update(1, "10");
        Assert.Equal(new[] { ("10", 2), ("8", 2), ("", 1) }, Rows().Take(3));

        // Level 11 is row index 10; finishing it leaves row index 11 at 0.
        Open().Update(11, "3");
        Assert.Equal(("3", 2), Rows()[10]);
        Assert.Equal(0, Rows()[11].Item2);
    }

    [Fact]
    public void TableIsRebuiltRewrittenAndReplaced()
    {
        Open().Update(1, "9");
        Open().jianBiao();
        Assert.Equal(new[] { 1 }.Concat(Enumerable.Repeat(0, 14)), Rows().Select(r => r.Item2));

        Assert.Equal(1, Open().TianJIaShuJu(new GuanqianPerson { Id = 3, ShiJian = "7", Age = 2 }));
        Assert.Equal(("7", 2), Rows()[2]);

        // CreateDB with a row leaves that row as the table's only row.
        Open().CreateDB(new GuanqianPerson { ShiJian = "new", Age = 1 });
        Assert.Equal(new[] { ("new", 1) }, Rows());
    }

    [Fact]
    public void PersonSample()
    {
        var ds = Open();
        ds.CreateDB();
        Assert.Equal(4, ds.GetPersons().Count());
        Assert.Equal("Vallejo", Assert.Single(ds.GetPersonsNamedRoberto()).Surname);
        Assert.Null(ds.GetJohnny());

        var johnny = ds.CreatePerson();
        Assert.Equal(johnny.Id, Open().GetJohnny().Id);
        Assert.Equal(5, Open().GetPersons().Count());
    }
}

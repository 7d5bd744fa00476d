/*
 * Holds one SQLite row with an auto-increment key, a text value and an integer, and SheZhi sets
 * all three so one instance can be reused.
 */
using SQLite4Unity3d; 

public class GuanqianPerson
{

    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public string ShiJian { get; set; }
    public int Age { get; set; }

    public void SheZhi(int Id,  string ShiJian, int Age)
    {
        this.Id = Id;
        this.ShiJian = ShiJian;
        this.Age = Age;
    } 
    public override string ToString()
    {

        return string.Format("[Person: Id={0}, DeFen={1},  Age={2}]", Id, ShiJian, Age);
    }
}

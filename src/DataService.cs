using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using SQLite4Unity3d;

public class DataService
{
    private SQLiteConnection _connection;

    public DataService(string DatabaseName)
    {

#if UNITY_EDITOR
        string dbPath = string.Format(@"Assets/StreamingAssets/{0}", DatabaseName);
#else
// check if file exists in Application.persistentDataPath
var filepath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);

if (!File.Exists(filepath))
{
    Debug.Log("Database not in Persistent path");
    // if it doesn't ->
    // open StreamingAssets directory and load the db ->

	#if UNITY_ANDROID 
	var loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);  // this is the path to your StreamingAssets in android
	while (!loadDb.isDone) { }
	// then save to Application.persistentDataPath
	File.WriteAllBytes(filepath, loadDb.bytes);
	#elif UNITY_IOS
	     var loadDb = Application.dataPath + "/Raw/" + DatabaseName;  // this is the path to your StreamingAssets in iOS
		// then save to Application.persistentDataPath
		File.Copy(loadDb, filepath);
	#elif UNITY_WP8
	    var loadDb = Application.dataPath + "/StreamingAssets/" + DatabaseName;
		// then save to Application.persistentDataPath
		File.Copy(loadDb, filepath);

	#elif UNITY_WINRT
		var loadDb = Application.dataPath + "/StreamingAssets/" + DatabaseName;
		// then save to Application.persistentDataPath
		File.Copy(loadDb, filepath);
	#else
	var loadDb = Application.dataPath + "/StreamingAssets/" + DatabaseName;
	// then save to Application.persistentDataPath
	File.Copy(loadDb, filepath);

	#endif

    Debug.Log("Database written");
}

var dbPath = filepath;
#endif
        _connection = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false);
    }
    //创建数据库文件表
    public void CreateDB()
    {
        _connection.DropTable<Person>();
        _connection.CreateTable<Person>();

        _connection.InsertAll(new[]{
            new Person{
                Id = 5,
                Name = "Tom1",
                Surname = "Perez",
                Age = 56
            },
            new Person{
                Id = 2,
                Name = "Fred",
                Surname = "Arthurson",
                Age = 16
            },
            new Person{
                Id = 3,
                Name = "John",
                Surname = "Doe",
                Age = 25
            },
            new Person{
                Id = 4,
                Name = "Renato",
                Surname = "Vallejo",
                Age = 37
            }
        });
    }
    /// <summary>
    ///  创建数据库文件表
    /// </summary>
    /// <param name="person"></param>
    public void CreateDB(GuanqianPerson person)
    {
        _connection.DropTable<GuanqianPerson>();
        _connection.CreateTable<GuanqianPerson>();

        _connection.InsertAll(new[]{
            person
        });
    }

    public IEnumerable<Person> GetPersons()
    {

        return _connection.Table<Person>();
    }

    public IEnumerable<Person> GetPersonsNamedRoberto()
    {

        return _connection.Table<Person>().Where(x => x.Name == "Renato");
    }

    public Person GetJohnny()
    {
        return _connection.Table<Person>().Where(x => x.Name == "Johnny").FirstOrDefault();
    }

    public Person CreatePerson()
    {
        var p = new Person
        {
            Name = "Johnny",
            Surname = "Mnemonic",
            Age = 21
        };
        _connection.Insert(p);
        return p;
    }
    public void Update(int id, string ShiJian)
    {
        Debug.Log(" DeFen = " + ShiJian + " id = " + id);

        _connection.Update(new GuanqianPerson() { Id = id, ShiJian = ShiJian, Age = 2 });

        if (id < 11 && _connection.Find<GuanqianPerson>(id + 1)?.Age != 2)
        {
            _connection.Update(new GuanqianPerson() { Id = id + 1, ShiJian = "", Age = 1 });
        }
    }
    public void jianBiao()
    {
        _connection.DropTable<GuanqianPerson>();
        _connection.CreateTable<GuanqianPerson>();
        GuanqianPerson person = new GuanqianPerson();
        for (int i = 1; i < 16; i++)
        {


            if (i == 1)
            {
                person.SheZhi(Id: i, ShiJian: "", Age: 1);


            }
            else
            {
                person.SheZhi(Id: i, ShiJian: "", Age: 0);
            }
            _connection.Insert(person);
        }


    }

    /// <summary>
    /// 修改
    /// </summary>
    /// <returns></returns>
    public int TianJIaShuJu(GuanqianPerson array)
    {
        return _connection.Update(array);
    }
    /// <summary>
    /// GuanqianPerson全部数据
    /// </summary>
    /// <returns></returns>
    public IEnumerable<GuanqianPerson> GetQuanShuJu()
    {

        return _connection.Table<GuanqianPerson>();
    }

    /// <summary>
    /// 关闭数据库连接
    /// </summary>
    public void Close()
    {
        _connection.Close();
    }
}

/*
 * Loads every row from the GuanQiaXingXiSQL.db database and hands one row to each object tagged
 * GuanQiaXuanZhe. Awake collects the tagged objects and starts scene music by build index, and
 * Start, which runs after Awake, reads and delivers the rows.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 通过从数据库载入数据并传播给其他游戏对象
/// </summary>
public class GuanQiaXuanZhe_ShuJU : MonoBehaviour {

    private GameObject[] obj;
    ArrayList arrayList = new ArrayList();//储存由数据库读取的数据内容

    void Awake()//获取到传播对象
    {
        obj = GameObject.FindGameObjectsWithTag("GuanQiaXuanZhe");
        Musice_BaoLiu.PlaySting(SceneManager.GetActiveScene().buildIndex);
    }
    void Start()
    {
        DataService ds = new DataService("GuanQiaXingXiSQL.db");//找到数据库

        foreach (GuanqianPerson item in ds.GetQuanShuJu())//查询返回全部数据
        {
            arrayList.Add(item);
        }
        ds.Close();

        if (obj != null)//如果传播对象不为空
        {
            foreach (var item in obj)//将数据传播
            {
                // The name from index 5 onward is the row index: a name like "Level3" yields 3 and
                // sends arrayList[3]. A non-numeric or out-of-range suffix throws here.
                int number = Convert.ToInt32(item.name.Substring(5));
                // SendMessage reaches even private methods with this name, such as
                // GuanQiaXingXiSQL in GuanqiaXuanZhe_main.
                item.SendMessage("GuanQiaXingXiSQL", arrayList[number]);
            }
        }
    }
    void Update()
    {

    }
}

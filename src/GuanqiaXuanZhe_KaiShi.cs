using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 关卡选择框上的开始按钮：记住要进入的关卡，点击后载入该场景
/// </summary>
public class GuanqiaXuanZhe_KaiShi : MonoBehaviour {

    int changJing;//要载入的场景序号

    /// <summary>
    /// 由 GuanqiaXuanZhe_main 发来：关卡 N 的场景序号是 N + 1
    /// </summary>
    void GuanqiaXuanZhe(int changJing)
    {
        this.changJing = changJing;
    }

    public void OnClick()
    {
        SceneManager.LoadScene(changJing);
    }
}

/*
 * Panel holding a close object, a title and ten result objects; its only behaviour is on close,
 * where it calls the UIMaster.CloseCallback passed in _args[0] with false.
 */
using UnityEngine;
using System.Collections;

public class UITotemRobMultResultComponent : UIMaster {


  public GameObject m_Close;

  public GameObject m_TextTitle;

  public GameObject[] m_RobResults = new GameObject[10];
  #region 继承接口
  protected override void OnAwake() {
  }

  protected override void OnClose(params object[] _args) {
      UIMaster.CloseCallback EndFunc = (UIMaster.CloseCallback)_args[0];
      EndFunc.Invoke(false);
  }

  protected override void OnShow(params object[] _args) {
    
  }

  protected override void OnReShow() {
  }

  protected override void OnBeginDestroy() {
  }

  protected override void OnUpdate() {
  }

  protected override IEnumerator OnStart() {
    yield return true;
  }
  #endregion
}

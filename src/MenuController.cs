/// <summary>
/// Stores the component of type T found on this object in a static instance when it wakes, and
/// routes Escape key presses to an overridable back action.
/// </summary>
public class MenuController<T>:UnityEngine.MonoBehaviour{
  static T _instance;
  public static T instance{
    get{
      return _instance;
    }
  }

  public void Awake(){
    _instance=this.GetComponent<T>();
  }

  /// <summary>
  /// GetKeyDown is true only in the frame the key goes down, so this must be called every frame to
  /// catch presses.
  /// </summary>
  protected void backButtonHandler(){
    if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape)){
      backButtonPressed();
    }
  }

  protected virtual void backButtonPressed(){
    UnityEngine.Debug.Log("back button pressed");
  }
}

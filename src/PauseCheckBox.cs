/*
 * Binds a checkbox to one of three chat settings held by UserDataController, chosen by the type
 * field. A click toggles that setting, and for the three non-Nil types Update sets the checked
 * state from the stored setting every frame, so the box shows the controller's value rather than
 * its own toggle.
 */
using UnityEngine;

public class PauseCheckBox : MonoBehaviour {
  public enum cbType {
    Nil = 0,
    SystemMsgSwitchCheckbox = 1,
    SendToTeamCheckbox = 2,
    ReceiveCheckbox = 3
  }

  public cbType type;
  public UICheckbox checkBox;

	void OnClick () {
    switch (type){
      case PauseCheckBox.cbType.ReceiveCheckbox:
        UserDataController.SwitchChatMessageReceiveType();    
        break;
      case PauseCheckBox.cbType.SendToTeamCheckbox:
        UserDataController.SwitchChatMessageSendType();    
        break;
      case PauseCheckBox.cbType.SystemMsgSwitchCheckbox:
        UserDataController.SwitchSystemMessageInChat();
        break;
      default:
        break;
    }
	}

  void Start(){
    // Replaces any checkbox assigned in the Inspector with the one on this object, which Update
    // needs for non-Nil types.
    checkBox = transform.GetComponent<UICheckbox>();
  }

  void Update(){
    switch(type){
      case PauseCheckBox.cbType.ReceiveCheckbox:
      if (UserDataController.GetChatMessageReceiveType() == MsgType.TeamOnly){
        checkBox.isChecked = true;
      }else{
        checkBox.isChecked = false;
      }
      break;
      case PauseCheckBox.cbType.SendToTeamCheckbox:
      if (UserDataController.GetChatMessageSendType() == MsgType.TeamOnly){
        checkBox.isChecked = true;
      }else{
        checkBox.isChecked = false;
      }
      break;

      case PauseCheckBox.cbType.SystemMsgSwitchCheckbox:
      // Checked means system messages are closed, so the box is the inverse of showing them.
      if (UserDataController.IsSystemMessageInChatClosed()) {
        checkBox.isChecked = true;
      } else {
        checkBox.isChecked = false;
      }
      break;

      default:
      break;
    }
  }

}

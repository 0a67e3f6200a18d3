/*
 * Drives one NGUI widget per component from game state, chosen by intDataRefresh: each frame
 * Update reads player, game or multiplayer singletons and writes a UILabel's text, a UISprite's
 * name or fill, or a scrolling chat log. Start prepares the state that some selections rely on in
 * Update. The two chat selections keep eight line slots of up to 30 characters, each with a frame
 * age. Each Update takes at most one queued message from its manager's list, splits it into lines
 * and pushes them in at the bottom. It then expires old lines, rebuilds the label and sizes an
 * optional backdrop to the visible lines.
 */
using UnityEngine;

public class UIDataReader : MonoBehaviour
{
    /// <summary>
    /// Selects what the component shows, and the Update switch groups the names by meaning rather
    /// than by value. For example, IntData_11 to IntData_16 are the icons of prop slots 0 to 5,
    /// IntData_21 to IntData_26 are their counts, and IntData_31 to IntData_36 are their selection
    /// frames.
    /// </summary>
    public enum IntDataName
    {
        Nil = 0,
        IntData_1,
        IntData_2,
        IntData_3,
        IntData_4,
        IntData_Team,
        IntData_Msg,
        IntData_TeamLogo,
        IntData_11,
        IntData_12,
        IntData_13,
        IntData_14,
        IntData_15,
        IntData_16,
        IntData_21,
        IntData_22,
        IntData_23,
        IntData_24,
        IntData_25,
        IntData_26,
        IntData_5,
        IntData_6,
        IntData_7,
        IntData_31,
        IntData_32,
        IntData_33,
        IntData_34,
        IntData_35,
        IntData_36,
        IntData_8,
        IntData_9,
        IntData_CRMsg,
        IntData_CNRMsg,
        IntData_Blood,
		IntData_CopTime,
		IntData_RobTime,
    }
    /// <summary>
    /// Read in both Start and Update and never written by this class, so it is set on the component
    /// as a serialized public field before play; the selection decides whether the GameObject needs
    /// a UILabel or a UISprite, since each case fetches one with GetComponent every frame.
    /// </summary>
    public IntDataName intDataRefresh;


    public enum LongDataName
    {
        Nil = 0,
        LongData_1,
    }
    public LongDataName longDataRefresh;

    public enum StringDataName
    {
        Nil = 0,
        StringData_1,
    }
    public StringDataName stringDataRefresh;


    /// <summary>
    /// Number of line slots in each chat log; slot 7 is the bottom slot, where the newest lines are
    /// written, and older lines move toward slot 0.
    /// </summary>
    private const int MSG_MAX_LINE = 8;
    /// <summary>
    /// A line stays visible for this many Updates: its age is 0 when written, rises by one per
    /// frame, and the slot is cleared once the age reaches 257.
    /// </summary>
    private const int MSG_MAX_TIMECOUNT = 256;
    /// <summary>
    /// Characters per line when a message is split, so a 65-character message becomes lines of 30,
    /// 30 and 5 characters.
    /// </summary>
    private const int MSG_MAX_LINELENGTH = 30;
    /// <summary>
    /// Text per slot for the IntData_CRMsg log, where string.Empty marks an empty slot that is
    /// neither drawn nor counted.
    /// </summary>
    private string[] msgLineCacheList = new string[MSG_MAX_LINE];
    /// <summary>
    /// Age in frames of each slot in msgLineCacheList, moved together with its line whenever the
    /// lines shift up.
    /// </summary>
    private int[] msgCountList = new int[MSG_MAX_LINE];
    
    /// <summary>
    /// Slot count for the IntData_CNRMsg log; it has the same value as MSG_MAX_LINE, which sizes
    /// the two arrays below.
    /// </summary>
    private const int FPS_MSG_MAX_LINE = 8;
    private string[] fpsMsgLineCacheList = new string[MSG_MAX_LINE];
    private int[] fpsMsgCountList = new int[MSG_MAX_LINE];

    /// <summary>
    /// Optional backdrop behind the chat log; when assigned it must carry a UISprite, whose alpha
    /// and vertical scale follow the visible line count.
    /// </summary>
    public GameObject TextBackSprite;
    /// <summary>
    /// Not read or written anywhere.
    /// </summary>
    private int msgCount;

    void Start()
    {
        // Only the selections that Update treats specially need setup here, and every other value
        // falls through to the empty cases.
        switch(intDataRefresh)
        {
            // Prop count labels start blank, so nothing shows before Update fills them in or
            // leaves them null for an empty slot.
            case IntDataName.IntData_21:
                GetComponent<UILabel>().text = null;
                break;
            case IntDataName.IntData_22:
                GetComponent<UILabel>().text = null;
                break;
            case IntDataName.IntData_23:
                GetComponent<UILabel>().text = null;
                break;
            case IntDataName.IntData_24:
                GetComponent<UILabel>().text = null;
                break;
            case IntDataName.IntData_25:
                GetComponent<UILabel>().text = null;
                break;
            case IntDataName.IntData_26:
                GetComponent<UILabel>().text = null;
                break;
            // The slot arrays start out holding nulls, while Update treats any slot not equal to
            // string.Empty as a visible line, so they are filled with string.Empty before the
            // first frame.
            case IntDataName.IntData_CRMsg:
                {
                    for(int i=0;i < MSG_MAX_LINE;i++)
                    {
                        msgLineCacheList[i] = string.Empty;
                    }
                    for (int i = 0; i < MSG_MAX_LINE; i++)
                    {
                        msgCountList[i] = 0;
                    }
                    break;
                }
            // Prepares the same arrays as IntData_CRMsg, although the IntData_Msg case in Update
            // takes no action.
            case IntDataName.IntData_Msg:
                {
                    for (int i = 0; i < MSG_MAX_LINE; i++)
                    {
                        msgLineCacheList[i] = string.Empty;
                    }
                    for (int i = 0; i < MSG_MAX_LINE; i++)
                    {
                        msgCountList[i] = 0;
                    }
                    break;
                }
            // Same setup as above, applied to the separate CNR slot arrays that the IntData_CNRMsg
            // case reads.
            case IntDataName.IntData_CNRMsg:
                {
                    for (int i = 0; i < FPS_MSG_MAX_LINE; i++)
                    {
                        fpsMsgLineCacheList[i] = string.Empty;
                    }
                    for (int i = 0; i < FPS_MSG_MAX_LINE; i++)
                    {
                        fpsMsgCountList[i] = 0;
                    }
                    break;
                }
            case IntDataName.Nil:
                break;
            default:
                break;
        }
	}

	// Update is called once per frame
	void Update () 
    {
        // Most cases overwrite their widget every frame from the current game values and keep no
        // state of their own; only the two chat cases carry data from one frame to the next.
        switch (intDataRefresh)
        {
            case IntDataName.IntData_1:
                // Shows health out of 100, so a blood value of 75 gives " 75/100".
                GetComponent<UILabel>().text = " " + PlayerLogic.mInstance.blood.ToString() + "/100";
                break;
            case IntDataName.IntData_2:
                // In LocalOnline mode the kill count comes from the player, otherwise from the
                // game's enemy kill counter, which IntData_4 and IntData_6 also show.
                if (Game.mInstance.gameMode == Game.Mode.LocalOnline)
                {
                    GetComponent<UILabel>().text = " x " + PlayerLogic.mInstance.killedNum.ToString();
                }
                else
                {
                    GetComponent<UILabel>().text = " x " + Game.mInstance.IKillEnemyNum.ToString();
                }
                break;
            case IntDataName.IntData_3:
                GetComponent<UILabel>().text = " x " + PlayerLogic.mInstance.PeopleNum.ToString();
                break;
            case IntDataName.IntData_4:
                GetComponent<UILabel>().text = " x " + Game.mInstance.IKillEnemyNum.ToString();
                break;
            case IntDataName.IntData_5:
                GetComponent<UILabel>().text = " x " + UserDataKit.GetCoins().ToString();
                break;

            case IntDataName.IntData_6:
                GetComponent<UILabel>().text = "Killed : " + Game.mInstance.IKillEnemyNum.ToString();
                break;
            case IntDataName.IntData_7:
                GetComponent<UILabel>().text = " x " + UserDataKit.GetCoins().ToString(); 
                break;

            case IntDataName.IntData_Team:
                // Shows the team enum's name between dashes, so TeamType.Cop gives "-Cop-".
                GetComponent<UILabel>().text = "-" + CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam.ToString() + "-";
                break;


            case IntDataName.IntData_Msg:
                break;
            case IntDataName.IntData_CRMsg:
                {
                    // At most one message is consumed per frame, so a burst of queued messages is
                    // taken in over several frames.
                    if (CRMultiplayerManager.mInstance.mMessageList.Count > 0)
                    {
                        string msg = CRMultiplayerManager.mInstance.mMessageList[0];
                        // This is the number of 30-character chunks, rounded up. For example, a
                        // 65-character message gives lineCount = 2 and lastLineLength = 5, so lineCount becomes 3.
                        int lineCount = msg.Length / MSG_MAX_LINELENGTH;
                        int lastLineLength = msg.Length % MSG_MAX_LINELENGTH;
                        if (lastLineLength != 0) lineCount++;
                        // With lineCount 3, slots 3 to 7 move to slots 0 to 4, the old contents of
                        // slots 0 to 2 are lost, and slots 5 to 7 are left free for the new lines.
                        for (int i = 0; i < MSG_MAX_LINE; i++)
                        {
                            // Shifts existing lines up by lineCount slots, dropping the oldest. When lineCount
                            // is 0 (an empty message), every line is copied onto itself.
                            if (i + 1 > lineCount)
                            {
                                // If a message needs more than 8 chunks, i - lineCount is negative for
                                // every i, so nothing is shifted. The write loop below still stops
                                // at 8 lines.
                                msgLineCacheList[i - lineCount] = msgLineCacheList[i];
                                msgCountList[i - lineCount] = msgCountList[i];
                            }
                        }
                        // Chunks are written from the end of the message upward, with i = 0
                        // putting the last chunk into slot 7, so the message reads top to bottom.
                        // For 65 characters, slot 7 gets offset 60 with length 5, slot 6 gets
                        // offset 30 and slot 5 gets offset 0. Above 240 characters only the last
                        // eight chunks fit: 250 characters give lineCount 9, and only the text
                        // from offset 30 onward is shown.
                        for (int i = 0; i < lineCount && i < MSG_MAX_LINE; i++)
                        {
                            if (i == 0)
                            {
                                // Only the last chunk can be short, and its length is lastLineLength when
                                // lastLineLength is non-zero.
                                msgLineCacheList[MSG_MAX_LINE - i - 1] = msg.Substring((lineCount - i - 1) * MSG_MAX_LINELENGTH, lastLineLength != 0 ? lastLineLength : MSG_MAX_LINELENGTH);
                            }
                            else
                            {
                                msgLineCacheList[MSG_MAX_LINE - i - 1] = msg.Substring((lineCount - i - 1) * MSG_MAX_LINELENGTH, MSG_MAX_LINELENGTH);
                            }
                            // A fresh line starts at age 0, and the ageing loop below raises it to
                            // 1 in the same frame.
                            msgCountList[MSG_MAX_LINE - i - 1] = 0;
                        }
                        // The message is removed only after its lines are cached; an empty message
                        // gives lineCount 0, writes no slot and is still removed.
                        CRMultiplayerManager.mInstance.mMessageList.RemoveAt(0);
                    }


                    // The label is rebuilt from the slots every frame rather than appended to, so
                    // expired lines disappear at once.
                    GetComponent<UILabel>().text = string.Empty;
                    for (int i = 0; i < MSG_MAX_LINE; i++)
                    {
                        // Empty slots are aged as well, which only resets their counter every 257
                        // frames and has no visible effect.
                        msgCountList[i]++;
                        if (msgCountList[i] > MSG_MAX_TIMECOUNT)
                        {
                            msgLineCacheList[i] = string.Empty;
                            msgCountList[i] = 0;
                        }
                        // Each visible line is written as "\n" plus its text, followed by another
                        // "\n" unless it sits in slot 7, so lines A and B in slots 6 and 7 give
                        // "\nA\n\nB".
                        if (msgLineCacheList[i] != string.Empty)
                        {
                            GetComponent<UILabel>().text += ("\n" + msgLineCacheList[i]);
                            if (i != MSG_MAX_LINE - 1)
                            {
                                GetComponent<UILabel>().text += "\n";
                            }
                        }
                    }



                    // visibleLineCount counts the visible lines after expiry. It drives whether the backdrop
                    // is shown and how tall it is.
                    int visibleLineCount = 0;
                    for (int i = 0; i < MSG_MAX_LINE; i++)
                    {
                        if (msgLineCacheList[i] != string.Empty)
                        {
                            visibleLineCount++;
                        }
                    }
                    if (visibleLineCount == 0)
                    {
                        if (TextBackSprite != null)
                            TextBackSprite.GetComponent<UISprite>().alpha = 0;
                    }
                    else
                    {
                        if (TextBackSprite != null)
                        {
                            TextBackSprite.GetComponent<UISprite>().alpha = 1;
                            // Only the y scale changes, with x and z kept, so three visible lines
                            // give a height of 96.
                            TextBackSprite.transform.localScale = new Vector3(
                                TextBackSprite.transform.localScale.x,
                                32 * visibleLineCount,
                                TextBackSprite.transform.localScale.z);
                        }
                    }
                }
                break;
            case IntDataName.IntData_CNRMsg:
                {
                    // Same pipeline as IntData_CRMsg, except that the queued message first passes
                    // a filter by its type and only its content part is split into lines.
                    if (CNRMultiplayerManager.mInstance.mMessageList.Count > 0)
                    {
                        string msg = CNRMultiplayerManager.mInstance.mMessageList[0];
                        MsgType tMsgType = CNRMultiplayerManager.mInstance.GetReceiveMsgType(msg);
                        switch (tMsgType)
                        {
                            // System messages are dropped when the player has turned them off in
                            // the chat settings.
                            case MsgType.System:
                                {
                                    if (UserDataController.IsSystemMessageInChatClosed())
                                    {
                                        CNRMultiplayerManager.mInstance.mMessageList.RemoveAt(0);
                                        // Removing the message and returning ends this Update
                                        // early, so on this frame the lines are not aged, the
                                        // label is not rebuilt and the long and string switches
                                        // below are skipped.
                                        return;

                                    }
                                    msg = CNRMultiplayerManager.mInstance.GetReceiveMsgContent(msg);
                                }
                                break;
                            case MsgType.AllPlayers:
                                {
                                    // Messages to all players are shown only if the player's
                                    // receive setting is AllPlayers.
                                    if (UserDataController.GetChatMessageReceiveType() == MsgType.AllPlayers)
                                    {
                                        msg = CNRMultiplayerManager.mInstance.GetReceiveMsgContent(msg);
                                    }
                                    else
                                    {
                                        CNRMultiplayerManager.mInstance.mMessageList.RemoveAt(0);
                                        return;
                                    }
                                }
                                break;
                            case MsgType.TeamOnly:
                                {
                                    // Team messages are shown only when the team read by
                                    // GetMsgTeam matches this player's team.
                                    if (CNRMultiplayerManager.mInstance.GetMsgTeam(msg) == CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam)
                                    {
                                        msg = CNRMultiplayerManager.mInstance.GetReceiveMsgContent(msg);
                                    }
                                    else
                                    {
                                        CNRMultiplayerManager.mInstance.mMessageList.RemoveAt(0);
                                        return;
                                    }
                                }
                                break;
                            default:
                                {
                                    return;
                                }
                        }
                        // The extracted content, not the raw message, sets the line count, using
                        // the same 30-character split, upward shift and bottom-up write as the CR
                        // log.
                        int lineCount = msg.Length / MSG_MAX_LINELENGTH;
                        int lastLineLength = msg.Length % MSG_MAX_LINELENGTH;
                        if (lastLineLength != 0) lineCount++;
                        for (int i = 0; i < FPS_MSG_MAX_LINE; i++)
                        {
                            if (i + 1 > lineCount)
                            {
                                fpsMsgLineCacheList[i - lineCount] = fpsMsgLineCacheList[i];
                                fpsMsgCountList[i - lineCount] = fpsMsgCountList[i];
                            }
                        }
                        for (int i = 0; i < lineCount && i < FPS_MSG_MAX_LINE; i++)
                        {
                            if (i == 0)
                            {
                                fpsMsgLineCacheList[FPS_MSG_MAX_LINE - i - 1] = msg.Substring((lineCount - i - 1) * MSG_MAX_LINELENGTH, lastLineLength != 0 ? lastLineLength : MSG_MAX_LINELENGTH);
                            }
                            else
                            {
                                fpsMsgLineCacheList[FPS_MSG_MAX_LINE - i - 1] = msg.Substring((lineCount - i - 1) * MSG_MAX_LINELENGTH, MSG_MAX_LINELENGTH);
                            }
                            fpsMsgCountList[FPS_MSG_MAX_LINE - i - 1] = 0;
                        }
                        CNRMultiplayerManager.mInstance.mMessageList.RemoveAt(0);
                    }


                    GetComponent<UILabel>().text = string.Empty;
                    // Ageing, expiry after 256 frames and label building follow the CR log, here
                    // applied to the CNR slot arrays.
                    for (int i = 0; i < FPS_MSG_MAX_LINE; i++)
                    {
                        fpsMsgCountList[i]++;
                        if (fpsMsgCountList[i] > MSG_MAX_TIMECOUNT)
                        {
                            fpsMsgLineCacheList[i] = string.Empty;
                            fpsMsgCountList[i] = 0;
                        }
                        if (fpsMsgLineCacheList[i] != string.Empty)
                        {
                            GetComponent<UILabel>().text += ("\n" + fpsMsgLineCacheList[i]);
                            if (i != FPS_MSG_MAX_LINE - 1)
                            {
                                GetComponent<UILabel>().text += "\n";
                            }
                        }
                     }



                    int visibleLineCount = 0;
                    for (int i = 0; i < FPS_MSG_MAX_LINE; i++)
                    {
                        if (fpsMsgLineCacheList[i] != string.Empty)
                        {
                            visibleLineCount++;
                        }
                    }
                    // The shared TextBackSprite is hidden or resized exactly as for the CR log, at
                    // 32 units of height per visible line.
                    if (visibleLineCount == 0)
                    {
                        if (TextBackSprite != null)
                            TextBackSprite.GetComponent<UISprite>().alpha = 0;
                    }
                    else
                    {
                        if (TextBackSprite != null)
                        {
                            TextBackSprite.GetComponent<UISprite>().alpha = 1;
                            TextBackSprite.transform.localScale = new Vector3(
                                TextBackSprite.transform.localScale.x,
                                32 * visibleLineCount,
                                TextBackSprite.transform.localScale.z);
                        }
                    }
                }
                break;
                
            case IntDataName.IntData_TeamLogo:
                // Cop and Robber select the two team icons, while any other team value leaves the
                // sprite as it was.
                if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop)
                {
                    GetComponent<UISprite>().spriteName = "player2";
                }
                if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber)
                {
                    GetComponent<UISprite>().spriteName = "player";
                }
                break;

            case IntDataName.IntData_11:
                // Cases IntData_11 to IntData_16 show the icon of props 0 to 5 and fall back to
                // the sprite named "Null" when the player holds fewer props than the slot index
                // plus one.
                if (CRPlayer.mInstance.m_Propslist.Count > 0)
                {
                    GetComponent<UISprite>().spriteName = CRPlayer.mInstance.m_Propslist[0].PropIconName;
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "Null";
                }
                break;
            case IntDataName.IntData_12:
                if (CRPlayer.mInstance.m_Propslist.Count > 1)
                {
                    GetComponent<UISprite>().spriteName = CRPlayer.mInstance.m_Propslist[1].PropIconName;
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "Null";
                }
                break;
            case IntDataName.IntData_13:
                if (CRPlayer.mInstance.m_Propslist.Count > 2)
                {
                    GetComponent<UISprite>().spriteName = CRPlayer.mInstance.m_Propslist[2].PropIconName;
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "Null";
                }
                break;
            case IntDataName.IntData_14:
                if (CRPlayer.mInstance.m_Propslist.Count > 3)
                {
                    GetComponent<UISprite>().spriteName = CRPlayer.mInstance.m_Propslist[3].PropIconName;
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "Null";
                }
                break;
            case IntDataName.IntData_15:
                if (CRPlayer.mInstance.m_Propslist.Count > 4)
                {
                    GetComponent<UISprite>().spriteName = CRPlayer.mInstance.m_Propslist[4].PropIconName;
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "Null";
                }
                break;
            case IntDataName.IntData_16:
                if (CRPlayer.mInstance.m_Propslist.Count > 5)
                {
                    GetComponent<UISprite>().spriteName = CRPlayer.mInstance.m_Propslist[5].PropIconName;
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "Null";
                }
                break;
            case IntDataName.IntData_21:
                // Count labels for props 0 to 5, with the text cleared to null when that slot
                // holds no prop.
                if (CRPlayer.mInstance.m_Propslist.Count > 0)
                {
                    GetComponent<UILabel>().text = CRPlayer.mInstance.m_Propslist[0].PropNum.ToString();
                }
                else
                {
                    GetComponent<UILabel>().text = null;
                }
                break;
            case IntDataName.IntData_22:
                if (CRPlayer.mInstance.m_Propslist.Count > 1)
                {
                    GetComponent<UILabel>().text = CRPlayer.mInstance.m_Propslist[1].PropNum.ToString();
                }
                else
                {
                    GetComponent<UILabel>().text = null;
                }
                break;
            case IntDataName.IntData_23:
                if (CRPlayer.mInstance.m_Propslist.Count > 2)
                {
                    GetComponent<UILabel>().text = CRPlayer.mInstance.m_Propslist[2].PropNum.ToString();
                }
                else
                {
                    GetComponent<UILabel>().text = null;
                }
                break;
            case IntDataName.IntData_24:
                if (CRPlayer.mInstance.m_Propslist.Count > 3)
                {
                    GetComponent<UILabel>().text = CRPlayer.mInstance.m_Propslist[3].PropNum.ToString();
                }
                else
                {
                    GetComponent<UILabel>().text = null;
                }
                break;
            case IntDataName.IntData_25:
                if (CRPlayer.mInstance.m_Propslist.Count > 4)
                {
                    GetComponent<UILabel>().text = CRPlayer.mInstance.m_Propslist[4].PropNum.ToString();
                }
                else
                {
                    GetComponent<UILabel>().text = null;
                }
                break;
            case IntDataName.IntData_26:
                if (CRPlayer.mInstance.m_Propslist.Count > 5)
                {
                    GetComponent<UILabel>().text = CRPlayer.mInstance.m_Propslist[5].PropNum.ToString();
                }
                else
                {
                    GetComponent<UILabel>().text = null;
                }
                break;
            case IntDataName.IntData_31:
                if (CRPlayer.mInstance.m_Propslist.Count > 0)
                {
                    // In the selection frames, "PropKuangS" marks the selected prop, while
                    // "PropKuang" is used both for unselected props and for empty slots.
                    if (CRPlayer.mInstance.m_Propslist[0].PropSelected)
                    {
                        GetComponent<UISprite>().spriteName = "PropKuangS";
                    }
                    else
                    {
                        GetComponent<UISprite>().spriteName = "PropKuang";
                    }
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "PropKuang";
                }
                break;
            case IntDataName.IntData_32:
                if (CRPlayer.mInstance.m_Propslist.Count > 1)
                {
                    if (CRPlayer.mInstance.m_Propslist[1].PropSelected)
                    {
                        GetComponent<UISprite>().spriteName = "PropKuangS";
                    }
                    else
                    {
                        GetComponent<UISprite>().spriteName = "PropKuang";
                    }
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "PropKuang";
                }
                break;
            case IntDataName.IntData_33:
                if (CRPlayer.mInstance.m_Propslist.Count > 2)
                {
                    if (CRPlayer.mInstance.m_Propslist[2].PropSelected)
                    {
                        GetComponent<UISprite>().spriteName = "PropKuangS";
                    }
                    else
                    {
                        GetComponent<UISprite>().spriteName = "PropKuang";
                    }
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "PropKuang";
                }
                break;
            case IntDataName.IntData_34:
                if (CRPlayer.mInstance.m_Propslist.Count > 3)
                {
                    if (CRPlayer.mInstance.m_Propslist[3].PropSelected)
                    {
                        GetComponent<UISprite>().spriteName = "PropKuangS";
                    }
                    else
                    {
                        GetComponent<UISprite>().spriteName = "PropKuang";
                    }
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "PropKuang";
                }
                break;
            case IntDataName.IntData_35:
                if (CRPlayer.mInstance.m_Propslist.Count > 4)
                {
                    if (CRPlayer.mInstance.m_Propslist[4].PropSelected)
                    {
                        GetComponent<UISprite>().spriteName = "PropKuangS";
                    }
                    else
                    {
                        GetComponent<UISprite>().spriteName = "PropKuang";
                    }
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "PropKuang";
                }
                break;
            case IntDataName.IntData_36:
                if (CRPlayer.mInstance.m_Propslist.Count > 5)
                {
                    if (CRPlayer.mInstance.m_Propslist[5].PropSelected)
                    {
                        GetComponent<UISprite>().spriteName = "PropKuangS";
                    }
                    else
                    {
                        GetComponent<UISprite>().spriteName = "PropKuang";
                    }
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "PropKuang";
                }
                break;




            case IntDataName.IntData_8:
                // The hint text follows the portal state kept by the CR multiplayer manager,
                // compared through the integer value of EDoorOpenOrClose.Open.
                if (CRMultiplayerManager.mInstance.mEDoorOpenOrClose == (int)EDoorOpenOrClose.Open)
                {
                    GetComponent<UILabel>().text = "Enter the portal to start the game.";
                }
                else
                {
                    GetComponent<UILabel>().text = "Wait at least 4 players until the portal appear.";
                }
                break;
            case IntDataName.IntData_9:
                // Shows the remaining round time as minutes and seconds after truncating it to
                // whole seconds, without zero padding, so a remaining time of 125.7 gives "2 : 5".
                GetComponent<UILabel>().text = "" +
                ((int)CRMultiplayerManager.mInstance.mGameRoundTimeRest / 60).ToString() +
                " : " +
                ((int)CRMultiplayerManager.mInstance.mGameRoundTimeRest % 60).ToString();
                break;
            case IntDataName.IntData_Blood:
			// Fills the health bar in proportion to blood out of 100, so a blood value of 40 gives
			// a fillAmount of 0.4.
			transform.GetComponent<UISprite>().fillAmount = PlayerLogic.mInstance.blood * 0.01f;
                    break;

		case IntDataName.Nil:
            break;
        default:
            break;
        }

        // No LongDataName or StringDataName value triggers any action in these two switches.
        switch (longDataRefresh)
        {
            case LongDataName.LongData_1:
                break;
            case LongDataName.Nil:
                break;
            default:
                break;
        }

        switch (stringDataRefresh)
        {
            case StringDataName.StringData_1:
                break;
            case StringDataName.Nil:
                break;
            default:
                break;
        }
    }
}

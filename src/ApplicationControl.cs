using System;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using interop;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    class ApplicationControl
    {
        private static readonly string className = "ApplicationControl";

        private IntPtr hWindow = IntPtr.Zero;
        private Form frmParent;

        //దరఖాస్తు ఇంటర్‌ప్రెటర్ థ్రెడ్ కోసం
        private readonly Mutex mutexBtnEventList = new Mutex();
        private Thread appCtrlThread;
        private List<EventInfo> lstEventInfo = new List<EventInfo>();
        private bool stopAppCtrlThread = true;

        // మా ఇంటర్ప్రెటేషన్ పరుగు కోసం
        private CommandListInfo commandListInfo;
        private int commandIndex;

        // మా బటన్లపై/స్లయిడర్లపై కోసం
        private CommandListInfo buttonOnCmdListInfo;
        private CommandListInfo sliderOnCmdListInfo;

        private CommandListInfo waitCmdListInfo;
        private EventInfo sliderOnButtonEvent;
        private int remainingTime;
        private bool showTimeRemaining;

        private bool restrict;

        private List<String> restrictAppList = new List<String>();

        // Dragon command that follows the waiting slider command
        private ProfileDragonCommand.CommandId nextDragonCommandId;

        /// <summary>
        /// EventInfo is a snapshot of one queued event. Only the fields for its eventType are
        /// meaningful.
        /// </summary>
        private class EventInfo
        {
            public EventType eventType;
            public oaButtonID buttonId;
            public oaFunctionID functionId;
            public oaButtonEvent buttonEvent;
            public oaButtonType buttonType;
            public bool shift;
            public bool ctrl;
            public oaMotionEvent motionEvent;
        }

        /// <summary>
        /// CommandListInfo holds the commands built for one event. buttonEvent is changed later to
        /// choose the On, Off or Cancel pass.
        /// </summary>
        private class CommandListInfo
        {
            public List<BaseCmd> lstCommand = new List<BaseCmd>();
            public BaseCmd.ButtonEvent buttonEvent = BaseCmd.ButtonEvent.Off;
            public EventInfo eventInfo = new EventInfo();
        }

        public enum EventType : int
        {
            Button = 1,
            Motion = 2,
            Cancel = 3,
        }

        private delegate void RunCommandDelegate();

        #region constructor

        public ApplicationControl(Form frmParent)
        {
            this.frmParent = frmParent;
            hWindow = frmParent.Handle;
        }
        #endregion

        #region Private Method

        private void RunCommand()
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(stackInfo);

            // Commands always execute on the UI thread. Invoke blocks the worker until the command
            // returns, so commands in a list never overlap. The state it reads (commandListInfo,
            // commandIndex) is set by the worker before the call.
            if (frmParent.InvokeRequired)
            {
                frmParent.Invoke(new RunCommandDelegate(RunCommand));
                return;
            }

            DebugLog.TraceDbg(stackInfo);

            if (commandListInfo == null)
            {
                DebugLog.TraceErr(string.Format("{0} No currentCmdListInfo", stackInfo));
                return;
            }
            // commandIndex is written by the list loops just before each call. This guards against
            // a list that has no entry at that index.
            if (commandIndex >= commandListInfo.lstCommand.Count)
            {
                DebugLog.TraceErr(string.Format("{0} Invalid index", stackInfo));
                return;
            }

            BaseCmd command = commandListInfo.lstCommand[commandIndex];
            bool result = false;
            if (commandListInfo.eventInfo.eventType == EventType.Button)
            {
                result = command.ExecuteButtonEvent(commandListInfo.buttonEvent, commandListInfo.eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE);
            }
            if (commandListInfo.eventInfo.eventType == EventType.Motion)
            {
                result = command.ExecuteMotionEvent();
            }
            if (!result)
            {
                DebugLog.TraceErr(string.Format("{0} Failed to execute command", stackInfo));
                return;
            }
        }

        // Get the end index to execute for button event [On]
        private int GetEndCommandIndexForButtonOn(CommandListInfo commandListInfo)
        {
            int i = 0;

            for (i = 0; i < commandListInfo.lstCommand.Count; i++)
            {
                BaseCmd.ButtonEventExecuteType executeType = commandListInfo.lstCommand[i].GetButtonEventExecuteType(commandListInfo.eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE);
                if (executeType == BaseCmd.ButtonEventExecuteType.Off)
                {
                    // The Off command is excluded, so the On range ends just before it. If the
                    // first command is Off, this returns -1 and the On pass runs nothing.
                    i--;
                    return i;
                }
                else if (executeType == BaseCmd.ButtonEventExecuteType.OnOff)
                {
                    return i;
                }
            }
            // With no Off or OnOff command, the On range covers the whole list. An empty list
            // gives -1, so nothing runs.
            i--;
            return i;
        }

        // Get the start index to execute for button event [Off]
        private int GetStartCommandIndexForButtonOff(CommandListInfo commandListInfo)
        {
            int i = 0;

            for (i = 0; i < commandListInfo.lstCommand.Count; i++)
            {
                BaseCmd.ButtonEventExecuteType executeType = commandListInfo.lstCommand[i].GetButtonEventExecuteType(commandListInfo.eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE);
                if (executeType == BaseCmd.ButtonEventExecuteType.Off || executeType == BaseCmd.ButtonEventExecuteType.OnOff)
                {
                    return i;
                }
            }
            // -1 means no command reacts to release, and RunCommandList then returns false without
            // running anything.
            return -1;
        }

        // Execute command list for Cancel
        // But, execute only 'Off' and 'OnOff' command
        private bool RunCommandListForCancel(CommandListInfo commandListInfo)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.commandListInfo = commandListInfo;

            // Cancel runs only Dragon commands whose type is Off or OnOff. Shortcuts, text,
            // launches and waits are not replayed on cancel.
            for (int i = 0; i <= commandListInfo.lstCommand.Count - 1; i++)
            {
                commandIndex = i;

                if (commandListInfo.lstCommand[i].CommandType == ProfileCommand.COMMAND_TYPE.Dragon)
                {
                    DragonCmd dragonCmd = (DragonCmd)commandListInfo.lstCommand[i];
                    BaseCmd.ButtonEventExecuteType executeType = dragonCmd.GetButtonEventExecuteType(commandListInfo.eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE);
                    if (executeType == BaseCmd.ButtonEventExecuteType.Off || executeType == BaseCmd.ButtonEventExecuteType.OnOff)
                    {
                        RunCommand();
                    }
                }
            }

            return true;
        }

        // 各command(command_list)を実行する
        private bool RunCommandList(CommandListInfo commandListInfo)
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} start", stackInfo));

            int startIndex = 0;
            int endIndex = 0;
            if (commandListInfo.eventInfo.eventType == EventType.Button)
            {
                if (commandListInfo.buttonEvent == BaseCmd.ButtonEvent.On)
                {
                    startIndex = 0;
                    endIndex = GetEndCommandIndexForButtonOn(commandListInfo);
                }
                if (commandListInfo.buttonEvent == BaseCmd.ButtonEvent.Off)
                {
                    startIndex = GetStartCommandIndexForButtonOff(commandListInfo);
                    if (startIndex < 0) { return false; }
                    endIndex = commandListInfo.lstCommand.Count - 1;
                }
                if (commandListInfo.buttonEvent == BaseCmd.ButtonEvent.Cancel)
                {
                    RunCommandListForCancel(commandListInfo);
                    return true;
                }
            }
            if (commandListInfo.eventInfo.eventType == EventType.Motion)
            {
                startIndex = 0;
                endIndex = commandListInfo.lstCommand.Count - 1;
            }

            this.commandListInfo = commandListInfo;

            // The loop runs from startIndex to endIndex inclusive. For example, with five commands
            // whose third is the first Off or OnOff step, On runs indexes 0 to 2 and Off runs 2 to
            // 4, so an OnOff command runs on both press and release.
            for (int i = startIndex; i <= endIndex; i++)
            {
                commandIndex = i;

                if (commandListInfo.lstCommand[i].CommandType == ProfileCommand.COMMAND_TYPE.Waiting)
                {
                    WaitingCmd waitingCmd = (WaitingCmd)commandListInfo.lstCommand[i];
                    remainingTime = waitingCmd.RemainingTime;
                    showTimeRemaining = waitingCmd.ShowTimeRemaining;
                    Stopwatch stopwatch = Stopwatch.StartNew();
                    // The wait polls every millisecond, not in one long sleep, so a stop request
                    // ends it within about a millisecond and RemainingTime stays current for
                    // readers on other threads.
                    while (!stopAppCtrlThread)
                    {
                        if (stopwatch.ElapsedMilliseconds > waitingCmd.RemainingTime * 1000)
                        {
                            break;
                        }
                        long millisec = waitingCmd.RemainingTime * 1000 - stopwatch.ElapsedMilliseconds;
                        int newRemainingTime = 0;
                        // The remaining time is rounded up to whole seconds. For example, 2300 ms
                        // left gives 2, plus 1 for the 300 ms remainder, so 3, and it only shows 0
                        // once the wait has ended.
                        newRemainingTime = (int)(millisec / 1000L);
                        if (millisec % 1000L > 0)
                        {
                            newRemainingTime++;
                        }
                        remainingTime = newRemainingTime;
                        System.Threading.Thread.Sleep(1);
                    }
                    stopwatch.Stop();
                    remainingTime = 0;
                    showTimeRemaining = false;
                    // A stop request during a wait skips every later command in the list, so a
                    // partly run list is never finished after shutdown starts.
                    if (stopAppCtrlThread) { break; }
                    continue;
                }
                else if (commandListInfo.lstCommand[i].CommandType == ProfileCommand.COMMAND_TYPE.Dragon)
                {
                    DragonCmd dragonCmd = (DragonCmd)commandListInfo.lstCommand[i];
                    // nextDragonCommandId is set only while a held slider release is replayed just
                    // before the next slider push. A Microphone On is skipped when the next
                    // position's first Dragon command is Microphone Sleep.
                    if (NeedToCancelDragonCommand(dragonCmd.CommandId, nextDragonCommandId))
                    {
                        DebugLog.TraceDbg(string.Format("{0} Canceled, {1}", stackInfo, dragonCmd.CommandId));
                        continue;
                    }
                }

                RunCommand();
            }
            return true;
        }

        private CommandListInfo CreateCommandListInfo(List<ProfileCommand> lstProfileCommand, EventInfo eventInfo)
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(stackInfo);

            CommandListInfo newCommandListInfo = new CommandListInfo();
            newCommandListInfo.eventInfo.eventType = eventInfo.eventType;
            if (newCommandListInfo.eventInfo.eventType == EventType.Button)
            {
                newCommandListInfo.eventInfo.buttonId = eventInfo.buttonId;
                newCommandListInfo.eventInfo.functionId = eventInfo.functionId;
                newCommandListInfo.eventInfo.buttonEvent = eventInfo.buttonEvent;
                newCommandListInfo.eventInfo.buttonType = eventInfo.buttonType;
                newCommandListInfo.eventInfo.shift = eventInfo.shift;
                newCommandListInfo.eventInfo.ctrl = eventInfo.ctrl;
            }
            if (newCommandListInfo.eventInfo.eventType == EventType.Motion)
            {
                newCommandListInfo.eventInfo.motionEvent = eventInfo.motionEvent;
            }

            for (int i = 0; i < lstProfileCommand.Count; i++)
            {
                ProfileCommand profileCmd = lstProfileCommand[i];
                BaseCmd newCmd = null;
                // Command types not matched here are logged and dropped, so the built list can be
                // shorter than the profile list.
                if (profileCmd.commandType == ProfileCommand.COMMAND_TYPE.Dragon)
                {
                    newCmd = new DragonCmd((ProfileDragonCommand)profileCmd);
                }
                else if (profileCmd.commandType == ProfileCommand.COMMAND_TYPE.Shortcut)
                {
                    newCmd = new ShortcutCmd((ProfileShortcutCommand)profileCmd);
                }
                else if (profileCmd.commandType == ProfileCommand.COMMAND_TYPE.StartApplication)
                {
                    newCmd = new StartApplicationCmd((ProfileStartApplicationCommand)profileCmd, hWindow);
                }
                else if (profileCmd.commandType == ProfileCommand.COMMAND_TYPE.Text)
                {
                    newCmd = new TextCmd((ProfileTextCommand)profileCmd);
                }
                else if (profileCmd.commandType == ProfileCommand.COMMAND_TYPE.Waiting)
                {
                    newCmd = new WaitingCmd((ProfileWaitingCommand)profileCmd);
                }
                if (newCmd == null)
                {
                    DebugLog.TraceErr(string.Format("{0} Failed to create command", stackInfo));
                    continue;
                }

                newCommandListInfo.lstCommand.Add(newCmd);
            }

            // Anything other than a push is treated as Off.
            newCommandListInfo.buttonEvent = BaseCmd.ButtonEvent.Off;
            if (eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_PUSH)
            {
                newCommandListInfo.buttonEvent = BaseCmd.ButtonEvent.On;
            }

            return newCommandListInfo;
        }

        // Get the first Dragon command of the button
        private ProfileDragonCommand.CommandId GetDragonCommandId(ProfileApplicationControlButton profileButton)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            ProfileDragonCommand.CommandId commandId = ProfileDragonCommand.CommandId.None;
            foreach (ProfileCommand profileCmd in profileButton.commandList)
            {
                if (profileCmd.commandType == ProfileCommand.COMMAND_TYPE.Dragon)
                {
                    commandId = (ProfileDragonCommand.CommandId)((ProfileDragonCommand)profileCmd).command;
                    break;
                }
            }
            return commandId;
        }

        private bool NeedToCancelDragonCommand(ProfileDragonCommand.CommandId currentCommandId, ProfileDragonCommand.CommandId nextCommandId)
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} current: {1}, next: {2}", stackInfo, currentCommandId, nextCommandId));

            bool result = false;
            if (currentCommandId == ProfileDragonCommand.CommandId.MicrophoneOn &&
                nextCommandId == ProfileDragonCommand.CommandId.MicrophoneSleep)
            {
                result = true;
            }

            return result;
        }

        // Slider: Microphone On followed by Microphone Sleep on the neighbouring position
        private bool NeedToWaitSendKey(ProfileTemplateApplication profileTemplateApp, EventInfo eventInfo)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            bool result = false;
            if (eventInfo.buttonType != oaButtonType.OA_BUTTONTYPE_SLIDE)
            {
                return result;
            }

            ProfileApplicationControlButton buttonProfile = profileTemplateApp.GetApplicationControlButton((int)oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL, (int)eventInfo.buttonId, eventInfo.shift, eventInfo.ctrl);
            if (buttonProfile == null)
            {
                return result;
            }
            if (GetDragonCommandId(buttonProfile) != ProfileDragonCommand.CommandId.MicrophoneOn)
            {
                return result;
            }

            // OA_BUTTONID_NEW is used as a "no neighbour" marker. Positions with no mapping, such
            // as REW and FF, never wait.
            oaButtonID btnId = oaButtonID.OA_BUTTONID_NEW;
            oaButtonID alternativeBtnId = oaButtonID.OA_BUTTONID_NEW;

            switch (eventInfo.buttonId)
            {
                case oaButtonID.OA_BUTTONID_REC:
                    btnId = oaButtonID.OA_BUTTONID_STOP;
                    break;
                case oaButtonID.OA_BUTTONID_STOP:
                    btnId = oaButtonID.OA_BUTTONID_REC;
                    alternativeBtnId = oaButtonID.OA_BUTTONID_PLAY;
                    break;
                case oaButtonID.OA_BUTTONID_PLAY:
                    btnId = oaButtonID.OA_BUTTONID_STOP;
                    alternativeBtnId = oaButtonID.OA_BUTTONID_REV;
                    break;
                case oaButtonID.OA_BUTTONID_REV:
                    btnId = oaButtonID.OA_BUTTONID_PLAY;
                    break;
                case oaButtonID.OA_BUTTONID_REW:
                    break;
                case oaButtonID.OA_BUTTONID_FF:
                    break;
                default:
                    break;
            }

            if (btnId == oaButtonID.OA_BUTTONID_NEW)
            {
                return result;
            }

            buttonProfile = profileTemplateApp.GetApplicationControlButton((int)oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL, (int)btnId, eventInfo.shift, eventInfo.ctrl);
            if (buttonProfile == null)
            {
                return result;
            }
            if (GetDragonCommandId(buttonProfile) != ProfileDragonCommand.CommandId.MicrophoneSleep)
            {
                if (alternativeBtnId == oaButtonID.OA_BUTTONID_NEW)
                {
                    return result;
                }
                buttonProfile = profileTemplateApp.GetApplicationControlButton((int)oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL, (int)alternativeBtnId, eventInfo.shift, eventInfo.ctrl);
                if (buttonProfile == null)
                {
                    return result;
                }
                if (GetDragonCommandId(buttonProfile) != ProfileDragonCommand.CommandId.MicrophoneSleep)
                {
                    return result;
                }
            }

            result = true;
            return result;
        }

        private bool CheckCommandList(ProfileTemplateApplication profileTemplateApp, ProfileApplicationControlButton profileButton, EventInfo eventInfo)
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} start", stackInfo));

            // A release with no matching stored press is ignored, so an unpaired release never
            // runs Off commands.
            if (eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_RELEASE)
            {
                if (eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE)
                {
                    if (sliderOnCmdListInfo == null) { return false; }
                }
                else
                {
                    if (buttonOnCmdListInfo == null) { return false; }
                }
            }

            CommandListInfo commandListInfo = CreateCommandListInfo(profileButton.commandList, eventInfo);
            bool result = false;
            
            // スライダーの場合
            if ((sliderOnCmdListInfo != null) &&
                (eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_RELEASE) &&
                (eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE))
            {
                // When waiting is needed, the release's Off commands are held in waitCmdListInfo
                // rather than run. The next slider push replays them with the cancel check.
                if (NeedToWaitSendKey(profileTemplateApp, eventInfo))
                {
                    waitCmdListInfo = commandListInfo;
                }
                else
                {
                    // そのままsliderOnのCommandを実行 "OFF"
                    sliderOnCmdListInfo.buttonEvent = BaseCmd.ButtonEvent.Off;
                    result = RunCommandList(sliderOnCmdListInfo);
                }
            }
            // 通常のボタンの場合
            else if ((buttonOnCmdListInfo != null) &&
                     (eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_RELEASE) &&
                     (eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_PUSH))
            {
                // そのままbuttonOnからのCommandを実行 "OFF"
                buttonOnCmdListInfo.buttonEvent = BaseCmd.ButtonEvent.Off;
                result = RunCommandList(buttonOnCmdListInfo);
            }
            else
            {
                // When button event is redundant, do off command
                if ((buttonOnCmdListInfo != null) && (eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_PUSH))
                {
                    // そのままbuttonOnからのCommandを実行 "OFF"
                    buttonOnCmdListInfo.buttonEvent = BaseCmd.ButtonEvent.Off;
                    result = RunCommandList(buttonOnCmdListInfo);
                    buttonOnCmdListInfo = null;
                    // This check can never be true inside a push-only branch, so the new list is
                    // always processed after the forced release.
                    if (eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_RELEASE)
                    {
                        return true;
                    }
                }

                if ((eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_RELEASE) &&
                    (eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE) &&
                    NeedToWaitSendKey(profileTemplateApp, eventInfo))
                {
                    waitCmdListInfo = commandListInfo;
                }
                else if ((eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_PUSH) &&
                         (eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE) &&
                         (waitCmdListInfo != null))
                {
                    // Run the waiting "OFF" first, then the new command list
                    nextDragonCommandId = GetDragonCommandId(profileButton);
                    waitCmdListInfo.buttonEvent = BaseCmd.ButtonEvent.Off;
                    result = RunCommandList(waitCmdListInfo);
                    nextDragonCommandId = ProfileDragonCommand.CommandId.None;
                    waitCmdListInfo = null;
                    result = RunCommandList(commandListInfo);
                }
                else
                {
                    result = RunCommandList(commandListInfo);
                }
            }

            // Only a push whose list ran successfully is remembered for its later release.
            // Anything else clears the stored press for that button type.
            if (result && eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_PUSH) // action Push
            {
                if (eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE)
                {
                    sliderOnCmdListInfo = commandListInfo;
                }
                else
                {
                    buttonOnCmdListInfo = commandListInfo;
                }
            }
            else
            {
                if (eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE)
                {
                    sliderOnCmdListInfo = null;
                }
                else
                {
                    buttonOnCmdListInfo = null;
                }
            }

            return true;
        }

        // モーションセンサに関するコマンドを実行
        private bool CheckCommandList(ProfileApplicationControlMotion profileMotion, EventInfo eventInfo)
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} start", stackInfo));

            CommandListInfo commandListInfo = CreateCommandListInfo(profileMotion.commandList, eventInfo);
            RunCommandList(commandListInfo);
            return true;
        }

        // Cancel
        private void CancelCommandList()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (sliderOnCmdListInfo != null)
            {
                sliderOnCmdListInfo.buttonEvent = BaseCmd.ButtonEvent.Cancel;
                RunCommandList(sliderOnCmdListInfo);
                sliderOnCmdListInfo = null;
            }
            if (buttonOnCmdListInfo != null)
            {
                buttonOnCmdListInfo.buttonEvent = BaseCmd.ButtonEvent.Cancel;
                RunCommandList(buttonOnCmdListInfo);
                buttonOnCmdListInfo = null;
            }
        }

        private ProfileApplicationControlButton GetProfileButton(ProfileTemplateApplication profileTemplate, EventInfo eventInfo)
        {
            int buttonWheelType = (int)oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON;
            if (eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE)
            {
                buttonWheelType = (int)oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL;
            }
            // The INDEX button uses the slider mode when the current microphone is a slider model,
            // even if the event does not report a slider type.
            if (eventInfo.buttonId == oaButtonID.OA_BUTTONID_INDEX)
            {
                RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
                if (recMic != null && recMic.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE)
                {
                    buttonWheelType = (int)oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL;
                }
            }

            return profileTemplate.GetApplicationControlButton(buttonWheelType, (int)eventInfo.buttonId, eventInfo.shift, eventInfo.ctrl);
        }

        private ProfileApplicationControlMotion GetProfileMotion(ProfileTemplateApplication profileTemplate, EventInfo eventInfo)
        {
            return profileTemplate.GetApplicationControlMotion((int)eventInfo.motionEvent);
        }

        private string GetActiveWindowPath()
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(stackInfo);

            string path = string.Empty;

            IntPtr hWnd = IntPtr.Zero;
            hWnd = Win32API.GetForegroundWindow();
            // An empty path makes the caller fall back to the default profile.
            if (hWnd == IntPtr.Zero)
            {
                DebugLog.TraceErr(string.Format("{0} GetForegroundWindow error", stackInfo));
                return path;
            }

            uint pId = 0;
            Win32API.GetWindowThreadProcessId(hWnd, out pId);
            path = RCTUtility.GetProcessFilePath(pId);
            DebugLog.TraceDbg(string.Format("{0} {1}", stackInfo, path));
            return path;
        }

        // Thread Function
        private void ApplicationControlThread()
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} start", stackInfo));

            ProfileApplicationControlConfiguration appCtrlConfiguration = ApplicationData.GetInstance().profile.appCtrlConfiguration;
            bool sliderUp = false;

            // Events are processed strictly in arrival order, one at a time. The mutex is held
            // only while the head of the queue is copied and removed, so command execution never
            // blocks producers.
            while (!stopAppCtrlThread)
            {
                EventInfo eventInfo = null;
                try
                {
                    mutexBtnEventList.WaitOne();

                    if (lstEventInfo.Count > 0)
                    {
                        eventInfo = new EventInfo();
                        eventInfo.eventType = lstEventInfo[0].eventType;
                        if (eventInfo.eventType == EventType.Button)
                        {
                            eventInfo.buttonId = lstEventInfo[0].buttonId;
                            eventInfo.functionId = lstEventInfo[0].functionId;
                            eventInfo.buttonEvent = lstEventInfo[0].buttonEvent;
                            eventInfo.buttonType = lstEventInfo[0].buttonType;
                            eventInfo.shift = lstEventInfo[0].shift;
                            eventInfo.ctrl = lstEventInfo[0].ctrl;
                        }
                        if (eventInfo.eventType == EventType.Motion)
                        {
                            eventInfo.motionEvent = lstEventInfo[0].motionEvent;
                        }
                        lstEventInfo.RemoveAt(0);
                    }
                }
                finally
                {
                    mutexBtnEventList.ReleaseMutex();
                }

                if (eventInfo == null)
                {
                    System.Threading.Thread.Sleep(1);
                    continue;
                }

                // Slider : Toggle to detect a button moved direction(up/down)
                if ((eventInfo.eventType == EventType.Button) &&
                    (eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE))
                {
                    // This assumes slider events alternate push and release. A lost or extra
                    // slider event flips the up/down meaning for all later slider events.
                    sliderUp = !sliderUp;
                }

                // Cancel is handled before the enable and restrict checks, so held presses are
                // always released even when control is disabled or paused.
                if (eventInfo.eventType == EventType.Cancel)
                {
                    CancelCommandList();
                    continue;
                }
                if (!appCtrlConfiguration.enable)
                {
                    continue;
                }
                if (restrict)
                {
                    continue;
                }
                
                // btn.func : mouse_l, mouse_r, mouse_wheel, vol_down, vol_up, mute, barcode
                if ((eventInfo.eventType == EventType.Button) &&
                    ((eventInfo.functionId == oaFunctionID.OA_FUNCTIONID_MOUSE_L) ||
                     (eventInfo.functionId == oaFunctionID.OA_FUNCTIONID_MOUSE_R) ||
                     (eventInfo.functionId == oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL) ||
                     (eventInfo.functionId == oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN) ||
                     (eventInfo.functionId == oaFunctionID.OA_FUNCTIONID_VOLUMEUP) ||
                     (eventInfo.functionId == oaFunctionID.OA_FUNCTIONID_MUTE) ||
                     (eventInfo.functionId == oaFunctionID.OA_FUNCTIONID_BARCODE) ||
                     (eventInfo.functionId == oaFunctionID.OA_FUNCTIONID_INDEX)))
                {
                    continue;
                }

                RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
                if (recMic == null)
                {
                    DebugLog.TraceErr(string.Format("{0}, No currentRecMic", stackInfo));
                    continue;
                }

                string windowPath = string.Empty;
                windowPath = GetActiveWindowPath();
                ProfileTemplateApplication templateApp = null;
                // An unknown or disabled application falls back to the profile registered under
                // the empty path.
                if (windowPath.Length > 0)
                {
                    templateApp = appCtrlConfiguration.GetTemplateApplication(windowPath, recMic.Generation);
                    if (templateApp == null || !templateApp.enable)
                    {
                        templateApp = appCtrlConfiguration.GetTemplateApplication("", recMic.Generation);
                    }
                }
                else
                {
                    templateApp = appCtrlConfiguration.GetTemplateApplication("", recMic.Generation);
                }
                if (templateApp == null)
                {
                    DebugLog.TraceErr(stackInfo + " Not found ProfileTemplateApplication");
                    continue;
                }
                
                if (eventInfo.eventType == EventType.Button)
                {
                    if ((eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE) &&
                        (eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_RELEASE) &&
                        (sliderOnCmdListInfo != null) &&
                        (sliderOnCmdListInfo.eventInfo.buttonId == eventInfo.buttonId))
                    {
                        eventInfo.shift = sliderOnCmdListInfo.eventInfo.shift;
                        eventInfo.ctrl = sliderOnCmdListInfo.eventInfo.ctrl;
                    }

                    ProfileApplicationControlButton buttonProfile = GetProfileButton(templateApp, eventInfo);

                    if (buttonProfile == null)
                    {
                        DebugLog.TraceErr(stackInfo + " Not found ProfileApplicationControlButton");
                        continue;
                    }

                    if (buttonProfile.commandList.Count == 0)
                    {
                        continue;
                    }

                    // An upward slider push is deferred, and it runs after the next downward
                    // release. This way the release of the old position is processed before the
                    // push of the new one.
                    if ((eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE) &&
                        (sliderUp) &&
                        (eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_PUSH))
                    {
                        DebugLog.TraceDbg(string.Format("{0} temp button event", stackInfo));
                        sliderOnButtonEvent = eventInfo;
                    }
                    else
                    {
                        CheckCommandList(templateApp, buttonProfile, eventInfo);

                        if ((eventInfo.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE) &&
                            (!sliderUp) &&
                            (eventInfo.buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_RELEASE) &&
                            (sliderOnButtonEvent != null))
                        {
                            DebugLog.TraceDbg(string.Format("{0} run temp button event", stackInfo));
                            eventInfo = sliderOnButtonEvent;
                            buttonProfile = GetProfileButton(templateApp, eventInfo);
                            if (buttonProfile != null && buttonProfile.commandList.Count > 0)
                            {
                                CheckCommandList(templateApp, buttonProfile, eventInfo);
                            }
                            sliderOnButtonEvent = null;
                        }
                    }
                }
                else if (eventInfo.eventType == EventType.Motion)
                {
                    ProfileApplicationControlMotion motionProfile = GetProfileMotion(templateApp, eventInfo);
                    if (motionProfile == null)
                    {
                        DebugLog.TraceErr(stackInfo + " Not found ProfileApplicationControlMotion");
                        continue;
                    }
                    if (motionProfile.commandList.Count > 0)
                    {
                        CheckCommandList(motionProfile, eventInfo);
                    }
                }
            }
            DebugLog.TraceDbg(string.Format("{0} end", stackInfo));
        }

        private void LaunchApplicationControlThread()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            if (appCtrlThread != null)
            {
                return;
            }
            // stopAppCtrlThread is cleared before Start, so the loop does not exit immediately. A
            // second launch is ignored while a thread exists.
            appCtrlThread = new Thread(new ThreadStart(ApplicationControlThread));
            stopAppCtrlThread = false;
            appCtrlThread.Start();
        }

        private void TerminateApplicationControlThread()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            if (appCtrlThread == null)
            {
                return;
            }
            // Join waits for any running wait command or UI Invoke. Calling this from the UI
            // thread while a command is being invoked there would block.
            stopAppCtrlThread = true;
            appCtrlThread.Join();
            appCtrlThread = null;
        }
        #endregion

        #region Public Method

        public void Initialize()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            LaunchApplicationControlThread();
        }

        public void Terminate()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            TerminateApplicationControlThread();
        }

        public void AddButtonEvent(oaButtonID buttonId, oaFunctionID functionId, oaButtonEvent buttonEvent, oaButtonType buttonType, bool shift, bool ctrl)
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0}, {1}, {2}, {3}, {4}, shift: {5}, ctrl: {6}", stackInfo, buttonId, functionId, buttonEvent, buttonType, shift, ctrl));

            try
            {
                mutexBtnEventList.WaitOne();

                EventInfo eventInfo = new EventInfo();
                eventInfo.eventType = EventType.Button;
                eventInfo.buttonId = buttonId;
                eventInfo.functionId = functionId;
                eventInfo.buttonEvent = buttonEvent;
                eventInfo.buttonType = buttonType;
                eventInfo.shift = shift;
                eventInfo.ctrl = ctrl;
                lstEventInfo.Add(eventInfo);
            }
            finally
            {
                mutexBtnEventList.ReleaseMutex();
            }
        }

        public void AddMotionEvent(oaMotionEvent motionEvent)
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0}, {1}", stackInfo, motionEvent));

            try
            {
                mutexBtnEventList.WaitOne();

                EventInfo eventInfo = new EventInfo();
                eventInfo.eventType = EventType.Motion;
                eventInfo.motionEvent = motionEvent;
                lstEventInfo.Add(eventInfo);
            }
            finally
            {
                mutexBtnEventList.ReleaseMutex();
            }
        }

        // Cancel
        public void AddCancelEvent()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            try
            {
                mutexBtnEventList.WaitOne();

                EventInfo eventInfo = new EventInfo();
                eventInfo.eventType = EventType.Cancel;
                lstEventInfo.Add(eventInfo);
            }
            finally
            {
                mutexBtnEventList.ReleaseMutex();
            }
        }

        // done initialization(initial), change app(timer), restrict App list change(restor list and setting)
        public void ResetApplicationControlRestrict()
        {
            // If there is no restricted application list, return
            if (restrictAppList.Count <= 0)
            {
                restrict = false;
                return;
            }

            List<string> runningAppList = RCTUtility.GetRunningApplicationPathList();
            // If there is no running application, return
            if (runningAppList.Count <= 0)
            {
                restrict = false;
                return;
            }

            // 실행중인 app명이 제한 리스트에 있는지 확인
            foreach (string restrictedApp in restrictAppList)
            {
                foreach (string runningApp in runningAppList)
                {
                    if (restrictedApp == runningApp)
                    {
                        restrict = true;
                        return;
                    }
                }
            }
            // 그렇지 않은 경우
            restrict = false;
        }

        public void ResetRestrictApplicationList()
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(stackInfo);

            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", stackInfo));
                return;
            }

            ProfileApplicationControlConfiguration appCtrlConfiguration = ApplicationData.GetInstance().profile.appCtrlConfiguration;
            // The list is replaced whole, and it is taken from the current microphone generation.
            // With no current microphone, the previous list is kept.
            restrictAppList = appCtrlConfiguration.GetRestrictApplicationList(recMic.Generation);
        }

        #endregion

        #region Property

        /// <summary>
        /// RemainingTime is written by the worker thread during waits and read from other threads
        /// without locking.
        /// </summary>
        public int RemainingTime
        {
            get { return remainingTime; }
        }

        public bool ShowTimeRemaining
        {
            get { return showTimeRemaining; }
        }

        public bool ApplicationControlRestrict
        {
            get { return restrict; }
        }

        #endregion

    }
}

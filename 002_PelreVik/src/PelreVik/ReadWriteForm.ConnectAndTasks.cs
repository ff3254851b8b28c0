/*
 * Connects the form to the chosen head device, runs and stops tasks on it, and drives the report
 * buttons. A tree selection in ChangeConnectAdress sets Fulladress and the device linked to the
 * main board osn_pl, and also to the reserve board rez_pl in two-port mode. DoConnectAdress checks
 * the state and calls DoConnect, which opens the port and connects each board. DoSelectedCommand
 * turns currentCommand into BaseAction objects that a TaskForTwoPort starts, and
 * CancelCurrentTask, StopButton_Click and UnDoConnect stop it. The handlers share Flag_do_adres,
 * Flag_do_command, currentCommand and flag_do_report, and most of them end with UpdateData.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZBUS;


namespace PelreVik
{
  public partial class ReadWriteForm : BaseForm
  {
    private void btnDeviceConnect_Click(object sender, EventArgs e)
    {
      DoConnectAdress();
    }

    /// <summary>
    /// Returns true only when DoConnect was reached. Each refusal shows a warning and returns
    /// false: no address, an unfinished disconnect on osn_pl, Flag_do_adres already set, or a board
    /// port that does not exist. When rez_pl is null, only the main port is checked.
    /// </summary>
    private bool DoConnectAdress()
    {
      bool k_ret = true;
      PelreVikMain.AddUserLogEntry("MainForm: Выбор команды \"изменение адреса полключения и  запуск опроса данного адреса\"");
      if (Fulladress == 0)
      {
        k_ret = false;
        MessageBox.Show((IWin32Window)this, "Не выбран адрес для подключения", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      else if (!osn_pl.AbortThread_canStart)
      {
        k_ret = false;
        MessageBox.Show((IWin32Window)this, "Отключение не было завершено. Повторите запрос после его завершения", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      else
      {
        if (Flag_do_adres == false)
        {
          // The current SynchronizationContext is stored on osn_pl only if none is set yet, so a
          // later call never replaces the context captured the first time.
          if (osn_pl.UiContext == null) osn_pl.UiContext = SynchronizationContext.Current;
          if (osn_pl.isPortExist())
          {
            // With no reserve board object, a present main port is enough to connect. Otherwise
            // the reserve port must exist too, or the connection is refused.
            if (rez_pl == null || rez_pl.isPortExist())
              DoConnect();
            else
            {
              if (rez_pl != null)
              {
                k_ret = false;
                MessageBox.Show((IWin32Window)this, "Сервер не запущен. Cоединение  c резервной платой не доступено.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              }
            }
          }
          else
          {
            k_ret = false;
            MessageBox.Show((IWin32Window)this, "Сервер не запущен. Основное соединение не доступено.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
        }
        else
        {
          k_ret = false;
          MessageBox.Show((IWin32Window)this, "Не произведено отключения", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          PelreVikMain.AddUserLogEntry(String.Format("{0} btnDeviceConnect_Click->не подключаемся, поскольку отключение не произведено ", "_DRV_WARNING_ "));
        }
      }
      // This log line runs on every path, including refused ones, so it records the port and flag
      // state after each attempt.
      PelreVikMain.AddUserLogEntry(String.Format("btnDeviceConnect_Click->подключились к адресу  COM{0} error {1} cстатус {2} флаг {3} Flag_do_adres {4} сохранение журнала производится {5} {6}", portNumber, osn_pl.ErrorCreate, osn_pl.PortConnected,osn_pl.StateDriveProg, Flag_do_adres,saveHistory,fileNameForHistory));
      UpdateData();
      return k_ret;
    }

    /// <summary>
    /// For each board, Port must be set before OPEN_PORT and the port opened before
    /// CONNECT_TO_DEVICE. If the port is already open, only the connect step runs. The reserve
    /// board uses portNumberRes and is handled only in two-port mode, that is when rezPLExist,
    /// rezPLTwoPort and a non-null rez_pl all hold.
    /// </summary>
    public void DoConnect()
    {
      if (!osn_pl.PortConnected)
      {
        osn_pl.Port = portNumber;
        osn_pl.DoTask(SELECTED_ACTION.OPEN_PORT, true); //открываем порт
        osn_pl.DoTask(SELECTED_ACTION.CONNECT_TO_DEVICE, true); //подключаемся
      }
      else
        osn_pl.DoTask(SELECTED_ACTION.CONNECT_TO_DEVICE, true); 

      if (rezPLExist && rezPLTwoPort && rez_pl != null)
      {
        if (rez_pl.UiContext == null) rez_pl.UiContext = SynchronizationContext.Current;
        if (!rez_pl.PortConnected)
        {
          rez_pl.Port = portNumberRes;
          rez_pl.DoTask(SELECTED_ACTION.OPEN_PORT, true); //открываем порт
          rez_pl.DoTask(SELECTED_ACTION.CONNECT_TO_DEVICE, true); //подключаемся
        }
        else
          rez_pl.DoTask(SELECTED_ACTION.CONNECT_TO_DEVICE, true);
      }
     
      // Once connected, Connect and address selection are locked until UnDoConnect turns them back
      // on. The task and report lists are filled for the new connection.
      btnDeviceDisconnect.Enabled = true;
      btnDeviceConnect.Enabled = false;
      btnSelectAddress.Enabled = false;
      FillCmbTasksList();
      FillCmbReportsList();

      FillCmdTask(null);
      FillCmdReport(null);
    }

    private void btnDeviceDisconnect_Click(object sender, EventArgs e)
    {
      UnDoConnect();
    }
   
    /// <summary>
    /// Tears down the connection and resets the task state, unless no address is chosen or the user
    /// declines to interrupt a running task.
    /// </summary>
    public void UnDoConnect()
    {

      PelreVikMain.AddUserLogEntry("MainForm: Выбор команды \"прекращении опроса данного адреса\"");
      if (Fulladress == 0)
      {
        MessageBox.Show((IWin32Window)this, "Не выбран адрес для подключения", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      else
      {
        bool k_do = true;
        // While a task runs, disconnecting needs a Yes. Answering No leaves everything as it was,
        // but the log line and UpdateData below still run.
        if (Flag_do_command) //выполняется задача
        {
          DialogResult k_otvet = MessageBox.Show((IWin32Window)this, "Задача не завершена, отключение прервет ее выполнение.  Продолжить (да/нет)", "Предупреждение",
             MessageBoxButtons.YesNo,  MessageBoxIcon.Question);
          if (k_otvet == DialogResult.No)
             k_do = false;
        }
        if (k_do == true)
        {
          // DoTask(OPEN_PORT, false) is the disconnect call for the main board, and for the
          // reserve board only in two-port mode.
          osn_pl.DoTask(SELECTED_ACTION.OPEN_PORT, false);
          if (rezPLExist && rezPLTwoPort && rez_pl != null)
            rez_pl.DoTask(SELECTED_ACTION.OPEN_PORT, false);

          btnDeviceConnect.Enabled = true;
          btnDeviceDisconnect.Enabled = false;
          // Address selection comes back only when a configuration file is in use, which matches
          // ChangeConnectAdress refusing a change when oneFileAdres is true.
          if (oneFileAdres == false)
            btnSelectAddress.Enabled = true;
          btnTaskMake.Enabled = false;

          cmbTasks.Enabled = false;
          cmbTasks.DropDownItems.Clear();
          // The task list is emptied and currentCommand set to NOT_SELECTED, so a later
          // DoSelectedCommand takes its command from the combo box again.
          currentCommand = SELECTED_ACTION.NOT_SELECTED;
          cmbTasks.SelectedValue = GetString.GetStringBySELECTED_ACTION(SELECTED_ACTION.NOT_SELECTED);

          btnReports.SelectedValue = GetString.GetStringBySELECTED_REPORT(SELECTED_REPORT.NOT_SELECTED);
          // Setting flag_do_report to true lets the report save buttons work again, since they
          // refuse only while it is false.
          flag_do_report = true;
          lstTask.Clear();
          lstReport.Clear();
          Flag_do_adres = false;
          Flag_do_command = false;
          // Both boards' StateDriveProg go back to UNKNOWN, so no state from the old connection
          // carries over.
          osn_pl.StateDriveProg = ZBUS_NOTICES_PROG.UNKNOWN;
          if (rez_pl != null) rez_pl.StateDriveProg = ZBUS_NOTICES_PROG.UNKNOWN;
          
        }
      }
      PelreVikMain.AddUserLogEntry(String.Format("btnDeviceDisconnect_Click-> и подключились к порту  COM{0} error {1} cстатус {2} флаг {3}  {4}", portNumber, osn_pl.ErrorCreate, osn_pl.PortConnected, osn_pl.StateDriveProg, Flag_do_adres));
      UpdateData();
    }

    private void btnSelectAddress_Click(object sender, EventArgs e)
    {
      ChangeConnectAdress();
    }

    /// <summary>
    /// Changes the head device taken from SelectNodeTree. It proceeds only with a configuration
    /// file, no running command, no active connection and a non-empty filename. Otherwise it warns
    /// and returns false.
    /// </summary>
    private bool ChangeConnectAdress()
    {
      bool k_do = true;
      PelreVikMain.AddUserLogEntry("MainForm: Выбор команды \"Изменение адреса головного устройства\"");
      if (oneFileAdres == false)
      {
        if (Flag_do_command == false)
        {
          if (Flag_do_adres == false)
          {
            if (filename != null && filename.Length > 0)
            {//проверяем,выбран ли файл

              // Check marks on the reserve tree and the font mark on the old root are cleared
              // before homeNodeSelectTree is replaced.
              if (homeNodeResPHTree != null)
                ResetCheckSelectNodeTree(homeNodeResPHTree);
              isMainInFile = false;
              oneFileAdres = false;

              if (homeNodeSelectTree != null)
                SetFontForRootForComInTree(false);
              homeNodeSelectTree = SelectNodeTree.SelectedNode;
              // If no node is selected, the method falls back to homeNodeTree and links it to
              // osn_pl. It still returns false, and Fulladress and TypeDev are left unchanged.
              if (homeNodeSelectTree == null)
              {
                k_do = false;
                MessageBox.Show((IWin32Window)this, "Выбор устройства в дереве не был произведен (режим не изменен)", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                homeNodeSelectTree = homeNodeTree;
                if (homeNodeSelectTree != null)
                {
                  osn_pl.DeviceLinkToCom = (BaseDevice)homeNodeSelectTree.Tag;
                  SetFontForRootForComInTree(true);
                }
              }
              else
              {
                if ((homeNodeSelectTree != null))
                { 
                // In two-port mode, picking the reserve root gives its device to rez_pl. The main
                // board then gets homeNodeOsnPHTree, or homeNodeTree when that is null, and
                // homeNodeSelectTree is moved to that main root. So TypeDev and Fulladress below
                // always come from the main board's device.
                if (rezPLTwoPort && rezPLExist)
                {//возможны два порта
                  if (homeNodeSelectTree == homeNodeResPHTree && rez_pl!=null)
                  {
                    //подключились к резервному устройству 
                    rez_pl.DeviceLinkToCom = (BaseDevice)homeNodeSelectTree.Tag;
                    
                    homeNodeSelectTree = homeNodeOsnPHTree != null ? homeNodeOsnPHTree : homeNodeTree;
                    osn_pl.DeviceLinkToCom = (BaseDevice)homeNodeSelectTree.Tag;
                  }
                  else
                    osn_pl.DeviceLinkToCom = (BaseDevice)homeNodeSelectTree.Tag;
                  
                }
                else
                  osn_pl.DeviceLinkToCom = (BaseDevice)homeNodeSelectTree.Tag;
                

                if (homeNodeSelectTree != null)
                  SetFontForRootForComInTree(true);
                // TypeDev and Fulladress come from the device of the final root node. A non-zero
                // Fulladress is what DoConnectAdress and DoSelectedCommand require.
                TypeDev = ((BaseDevice)homeNodeSelectTree.Tag).DevType;
                Fulladress = ((BaseDevice)homeNodeSelectTree.Tag).FullAdress;

                if (homeNodeTree != null)
                  ResetCheckSelectNodeTree(homeNodeTree);
                if (homeNodeResPHTree != null)
                  ResetCheckSelectNodeTree(homeNodeResPHTree);
                }
                PelreVikMain.AddUserLogEntry(String.Format("btnSelectAddress_Click-> и подключились к порту  COM{0} error {1} cстатус {2} флаг {3}  {4}", portNumber, osn_pl.ErrorCreate, osn_pl.PortConnected, osn_pl.StateDriveProg, Flag_do_adres));
                UpdateData();
                // The button stays disabled until UnDoConnect enables it again.
                btnSelectAddress.Enabled = false;
              }

            }
            else
            {
              k_do = false;
              MessageBox.Show((IWin32Window)this, "Файл не был открыт", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
          }
          else
          {
            k_do = false;
            MessageBox.Show((IWin32Window)this, "Перед сменой устройства верхнего уровня с отключиться от адреса", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
        }
        else
        {
          k_do = false;
          MessageBox.Show((IWin32Window)this, "Перед сменой устройства верхнего уровня следует завершить выполняемую задачу и отключиться от адреса", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }
      else
      {
        k_do = false;
        MessageBox.Show((IWin32Window)this, "Для режима работы без исходного файла конфигурации смена устройства подключения не производится", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      return k_do;
      
    }

    /// <summary>
    /// Logs the clicked item's state and layout, then reads currentCommand from the Tag of the
    /// combo box's selected item.
    /// </summary>
    private void cmbTasks_DropDownItemClicked(object sender, RibbonItemEventArgs e)
    {
      PelreVikMain.AddUserLogEntry("MainForm: Выбор команды \"Выбрать команду для выполнения\"");
      if (e != null)
        PelreVikMain.AddUserLogEntry(String.Format("tag {0} selected {1} Bound h {2} w  {3} x {4} y {5}  ContentBound h {6} w  {7} x {8} y {9}", e.Item.Tag, e.Item.Selected, e.Item.Bounds.Height, e.Item.Bounds.Width, e.Item.Bounds.X, e.Item.Bounds.Y, e.Item.ContentBounds.Height, e.Item.ContentBounds.Width, e.Item.ContentBounds.X, e.Item.ContentBounds.Y));
      if (e != null)
        PelreVikMain.AddUserLogEntry(String.Format("LastMeasuredSize h {0} w {1} MaxSizeMode {2} MinSizeMode  {3} Pressed {4} {5} TextAlignment {6}  Value {7} Visible {8} ",
          e.Item.LastMeasuredSize.Height,  e.Item.LastMeasuredSize.Width, e.Item.MaxSizeMode.ToString(), e.Item.MinSizeMode.ToString(), e.Item.Pressed, e.Item.Text, e.Item.TextAlignment, e.Item.Value, e.Item.Visible));

      
      currentCommand = (SELECTED_ACTION)cmbTasks.SelectedItem.Tag;
      
     
      // Both write commands in single-port mode with a reserve board warn that one device must be
      // powered off. If the chosen root is the reserve root, the warning names the main device;
      // otherwise it names the reserve device. UpdateDataForWriteConf runs for both write
      // commands, with or without a reserve board.
      if ((currentCommand == SELECTED_ACTION.WRITE_CONFIG) ||
           (currentCommand == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI))
      {  if (rezPLExist && rezPLTwoPort == false)
        {
          if (homeNodeSelectTree != null && homeNodeResPHTree != null
                && homeNodeSelectTree == homeNodeResPHTree)
            MessageBox.Show((IWin32Window)this,
                  "Внимание!\n Требуется выключить основной прибор и после этого продолжить конфигурирование", 
                  "Предупреждение",
                   MessageBoxButtons.OK,
                  MessageBoxIcon.Exclamation);
          else
            MessageBox.Show((IWin32Window)this,
                  "Внимание!\n Требуется выключить резервный прибор и после этого продолжить конфигурирование",
                  "Предупреждение",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Exclamation);
        }
        UpdateDataForWriteConf();
      }
      UpdateData();
    
    }
    
    private void btnTaskMake_Click(object sender, EventArgs e)
    {
      DoSelectedCommand();
    }

    /// <summary>
    /// Starts currentCommand after checking the address, the connection and that no command is
    /// running. It builds a BaseAction per board, finds the target devices and starts them through
    /// a TaskForTwoPort. If a start fails, the task is stopped and flag_do_command is cleared.
    /// </summary>
    private void DoSelectedCommand()
    {
      PelreVikMain.AddUserLogEntry("MainForm: Выбор команды \"выполнить  выбранную команду\"");

      if (Fulladress == 0)
      {
        MessageBox.Show((IWin32Window)this, "Не выбран адрес для подключения", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      else if (flag_do_adres == false)
      {
        MessageBox.Show((IWin32Window)this, "Подключение не было произведено", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      else
      {
        if ((Flag_do_command == true) && (CurrentCommand != SELECTED_ACTION.NOT_SELECTED)) //выполняется задача
        {
          MessageBox.Show((IWin32Window)this, "Для Выполнение новой задачи следует прервать зашущенную или дождаться ее завершения.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        else
        {
          // The prompt about an overflowing log appears only above 10000 items and only when a
          // command is already chosen. Cancel postpones clearing until a new task is chosen.
          if (logListBox.Items.Count > 10000 && (CurrentCommand != SELECTED_ACTION.NOT_SELECTED))
          {
            DialogResult k_otvet = MessageBox.Show((IWin32Window)this, "Журнал событий на экране переполнен Выберите один из предложенных вариантов. \n\r  Да - Очистить полностью. \n\r Нет - Очистить на половину. \n\r Отмена - Отложить очистку до выбора новой задачи. ",
            "Переполнение журнала событий",
            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
            PelreVikMain.AddUserLogEntry(string.Format("Журнал событий на экране переполнен Выбор  {0}", k_otvet));
            if (k_otvet != DialogResult.Cancel)
            {
              if (k_otvet == DialogResult.Yes)
              {
                // Clearing is done under a lock on logListBox, so it cannot interleave with other
                // code that locks the same object.
                lock (logListBox)
                {
                  logListBox.Items.Clear();
                }
              }
              if (k_otvet == DialogResult.No)
              {
                lock (logListBox)
                {
                  // Removal runs from the middle index down to 0, so the indices still to be
                  // removed do not shift. For example, with 10001 items k_indexKol is 5000 and
                  // indices 5000..0 are removed, which leaves the newest 5000.
                  int k_indexKol = logListBox.Items.Count / 2;
                  for (int i = k_indexKol; i >= 0; i--)
                    logListBox.Items.RemoveAt(i);
                }

              }
            }

          }
          // If no command was kept from the combo box, the selected item's Tag is used, so the
          // button works without a prior DropDownItemClicked.
          if (currentCommand == SELECTED_ACTION.NOT_SELECTED)
            currentCommand = (SELECTED_ACTION)this.cmbTasks.SelectedItem.Tag;
          if (currentCommand != SELECTED_ACTION.NOT_SELECTED)
          {
            // Flag_do_command is set before any start is tried. The failure paths below clear
            // flag_do_command again.
            Flag_do_command = true;
            BaseAction lastTask = new BaseAction(CurrentCommand);

            BaseAction firstTask = null;
            bool isChildrnCmd = false;
            // Only the main board's search honours child commands. The reserve board's search
            // always passes false.
            if (StaticFunction.isChildrnCommand(CurrentCommand))
              isChildrnCmd = true;

            bool flagOsn = FindDevciceForCommand(isChildrnCmd, CurrentCommand, lastTask, osn_pl);
            bool do_flagOsn = false;
            // flags1p and flags2p start as true, so only a DoTask call that returns false can
            // trigger the cleanup block below.
            bool flags1p = true;
            bool flags2p = true;
            bool flagSwitch = flagOsn;
            bool flagSwitch2 = true;
            // Runs only in two-port mode. If either the main root or the reserve root is null, no
            // task is started here; only do_flagOsn is computed.
            if (flags1p && rez_pl != null && rezPLExist && rezPLTwoPort)
            {
              firstTask = new BaseAction(CurrentCommand);
              do_flagOsn = FindDevciceForCommand(false, CurrentCommand, firstTask, rez_pl);
              flagSwitch2 = do_flagOsn;

              if (homeNodeOsnPHTree != null && homeNodeResPHTree != null)
              {
                if ((currentCommand == SELECTED_ACTION.WRITE_CONFIG) ||
           (currentCommand == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI))
                {
                  // For write commands, the results of FindDevciceForCommand are replaced by
                  // whether each root's node is checked in the write tree.
                  flagSwitch = ProverkaCheckInTree(FindNodeDeviceInWriteTree(((BaseDevice)homeNodeOsnPHTree.Tag).FullAdress, ((BaseDevice)homeNodeOsnPHTree.Tag).DevType));
                  flagSwitch2 = ProverkaCheckInTree(FindNodeDeviceInWriteTree(((BaseDevice)homeNodeResPHTree.Tag).FullAdress, ((BaseDevice)homeNodeResPHTree.Tag).DevType));
                  // If exactly one board is marked for writing, the command is not started and the
                  // user is told to power off the other device. If both or neither are marked, one
                  // task covers both boards and is stopped again if its start fails.
                  if ((flagSwitch == true && flagSwitch2 == false) || (flagSwitch2 == true && flagSwitch == false))
                  {//одна из плат помечена для записи а вторая нет
                    if (flagSwitch == false)
                    {
                      MessageBox.Show((IWin32Window)this,
                      "Внимание!\n Рекомендуем выключить основной прибор и после этого продолжить конфигурирование",
                      "Предупреждение",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Exclamation);
                    }
                    else
                      MessageBox.Show((IWin32Window)this,
                      "Внимание!\n Рекомендуем выключить резервный прибор и после этого продолжить конфигурирование",
                      "Предупреждение",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Exclamation);
                    flag_do_command = false;
                  }
                  else
                  {
                    taskTwoPort = new TaskForTwoPort(CurrentCommand, lastTask, firstTask, this);
                    flags1p = flags2p = true;
                    if (taskTwoPort.DoTask(CurrentCommand, true) == false)
                    {
                      taskTwoPort.DoTask(CurrentCommand, false);
                      MessageBox.Show((IWin32Window)this, "Задача не будет выполнена из-за проблем с устройством", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                      flag_do_command = false;
                    }
                  }
                }
                else
                {
                  // For other commands, the task is given only the boards whose search found a
                  // device. If neither did, taskTwoPort is not replaced here.
                  if (flagSwitch2 == true && flagSwitch == false)
                  { taskTwoPort = new TaskForTwoPort(CurrentCommand, null, firstTask, this);
                   flags2p = taskTwoPort.DoTask(CurrentCommand, true);
                  }
                  if (flagSwitch2 == false && flagSwitch == true)
                  {
                    taskTwoPort = new TaskForTwoPort(CurrentCommand, lastTask, null, this);
                    flags2p = taskTwoPort.DoTask(CurrentCommand, true);
                  }
                  if (flagSwitch2 == true && flagSwitch == true)
                  {
                    taskTwoPort = new TaskForTwoPort(CurrentCommand, lastTask, firstTask, this);
                    flags2p = taskTwoPort.DoTask(CurrentCommand, true);
                  }
                }
               }
            }
            // The single-port path covers no reserve board, or a reserve board on the same port.
            // Only the main board's action is started.
            if (flagSwitch && ((rezPLExist == false) || (rezPLExist == true && rezPLTwoPort == false)))
            {
              taskTwoPort = new TaskForTwoPort(CurrentCommand, lastTask, null, this);
              flags1p = taskTwoPort.DoTask(CurrentCommand, true);
            }
            // A failed start is undone by calling DoTask with false on the same taskTwoPort. Then
            // the user is warned and flag_do_command is cleared.
            if ((flags1p == false) || (flags2p == false))
            {
              taskTwoPort.DoTask(CurrentCommand, false);
              MessageBox.Show((IWin32Window)this, "Задача не будет выполнена из-за проблем с устройством", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              flag_do_command = false;
            }
            // This warning fires when neither board found a target device. It can follow the
            // warning above.
            if ((flagOsn == false) && (do_flagOsn == false))
            {
              MessageBox.Show((IWin32Window)this, "Задача не будет выполнена - не выбрано устройство", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              flag_do_command = false;
            }
          }
          else
          {
            MessageBox.Show((IWin32Window)this, "Задача не выбрана", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
        }
      }
      UpdateData();
    }

    

    private void btnTaskBreak_Click(object sender, EventArgs e)
    {
      PelreVikMain.AddUserLogEntry("MainForm: Выбор команды \" прервать выбранную команду\"");
      if ((Flag_do_command == true) && (CurrentCommand != SELECTED_ACTION.NOT_SELECTED)) //выполняется задача
      {
        if (MessageBox.Show((IWin32Window)this, "Выполнение  прервет запущенную задачу. Продолжить ?", "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
        {
          CancelCurrentTask(true);
        }
        UpdateData();
      }
      else
        UpdateData();
      
    }

    /// <summary>
    /// With allDo true, the stop is sent to the reserve board (in two-port mode) and then to the
    /// main board. With false, only the form state is reset.
    /// </summary>
    public void CancelCurrentTask(bool allDo)
    {
      if (allDo)
      {
        if (rez_pl != null && rezPLExist && rezPLTwoPort)
          rez_pl.DoTask(CurrentCommand, false);
        osn_pl.DoTask(CurrentCommand, false);
      }
      int k_while = 0;
      
        ResetProgress(null);
      
        // Blocks for up to 100 sleeps of 100 ms, about 10 seconds. It ends early only if
        // Flag_do_command becomes false while it sleeps. Afterwards the flag is cleared anyway.
        while (Flag_do_command == true && k_while < 100)
        { Thread.Sleep(100);
          k_while++;
        }
        // Selecting the first combo item and clearing the flag leaves the form ready for a new
        // task even after a timeout.
        cmbTasks.SelectedItem = cmbTasks.DropDownItems.ElementAt(0);
        Flag_do_command = false;
        ResetProgress(null);
    }
  
    private void btnReports_Click(object sender, EventArgs e)
    {
      // Reads the report type from the Tag of the selected item. Saving uses it later, and
      // NOT_SELECTED disables both save buttons.
      currentWorkReport = (SELECTED_REPORT)btnReports.SelectedItem.Tag;
      UpdateData();
      PelreVikMain.AddUserLogEntry(String.Format("В качестве отчета выбран {0}",currentWorkReport));
    }

    private void btnsaveReports_Click(object sender, EventArgs e)
    {
      PelreVikMain.AddUserLogEntry("MainForm: Выбор команды \"выполнить сохранение отчета\"");
      if (currentWorkReport != SELECTED_REPORT.NOT_SELECTED)
      {
        // A false flag_do_report marks a report still in progress. DoReport gets 1 here and 2 in
        // the save-as handler.
        if (flag_do_report == false)
        {
          MessageBox.Show((IWin32Window)this, "Подождите завершения предыдущего формирующегося отчета. ", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        else
        {
          DoReport(currentWorkReport, 1);
          flag_do_report = true;
          UpdateData();
        }
      }
    }

    private void btnsaveReportAs_Click(object sender, EventArgs e)
    {
      PelreVikMain.AddUserLogEntry("MainForm: Выбор команды \"выполнить сохранение отчета с выбором имени\"");
      if (currentWorkReport != SELECTED_REPORT.NOT_SELECTED)
      {
        if (flag_do_report == false)
        {
          MessageBox.Show((IWin32Window)this, "Подождите завершения предыдущего формирующегося отчета. ", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        else
        {
          DoReport(currentWorkReport, 2);
          flag_do_report = true;
          UpdateData();
        }
      }
    }

    /// <summary>
    /// A shared handler for the mode buttons, chosen by the sender's Name. It swaps which of
    /// TargetNetworkTree and UsersSplitContainer fills the form.
    /// </summary>
    private void TaskToolStripButton_Click(object sender, EventArgs e)
    {
      ToolStripButton tsb = (ToolStripButton)sender;

      if (tsb.Name == "HWToolStripButton")
      {
         UsersSplitContainer.Dock = DockStyle.None;
         TargetNetworkTree.Dock = DockStyle.Fill;
        PelreVikMain.AddUserLogEntry(String.Format("ReadWrite: переход в режим конфигурирования оборудования"));
      }
      if (tsb.Name == "UsersToolStripButton")
      {
        TargetNetworkTree.Dock = DockStyle.None;
        UsersSplitContainer.Dock = DockStyle.Fill;

        // With no user sources in the combo box, the method returns after the dock swap and
        // nothing is logged.
        if (UsersSourceComboBox.Items.Count == 0)
          return;

        string k_text = (string)UsersSourceComboBox.Items[UsersSourceComboBox.SelectedIndex];
        string[] k_arg = k_text.Split(" ".ToCharArray());
        PelreVikMain.AddUserLogEntry(String.Format("ReadWrite: переход в режим конфигурирования пользователей"));

      }

    }

    /// <summary>
    /// Mouse clicks on a check box only show an error. SelectNodeTree_AfterCheck then flips the
    /// mark back.
    /// </summary>
    private void SelectNodeTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
    {
      if(e.Action== TreeViewAction.ByMouse )
      {
        MessageBox.Show((IWin32Window)this, "Флаг прочтения устройства вручную установить или сбросить нельзя\r\n",
    "Ошибка",
    MessageBoxButtons.OK,
    MessageBoxIcon.Error);
      }
      
    }

     private void SelectNodeTree_AfterCheck(object sender, TreeViewEventArgs e)
    {
      // A check set from code raises the event with an action other than ByMouse, so this undo
      // does not trigger itself again.
      if(e.Action== TreeViewAction.ByMouse ){
        e.Node.Checked=!e.Node.Checked;
      }
    }

     /// <summary>
     /// Matches CancelCurrentTask(true) but uses its own confirmation. If nothing is running, it
     /// reports an error instead of calling UpdateData.
     /// </summary>
     private void StopButton_Click(object sender, EventArgs e)
     {
       if ((Flag_do_command == true) && (CurrentCommand != SELECTED_ACTION.NOT_SELECTED)) //выполняется задача
       {
         if (MessageBox.Show((IWin32Window)this, "Прервать выполнение текущей задачи ?", "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
         {
           if (rez_pl != null && rezPLExist && rezPLTwoPort)
             rez_pl.DoTask(CurrentCommand, false);
           osn_pl.DoTask(CurrentCommand, false);
           int k_while = 0;
           ResetProgress(null);
           while (Flag_do_command == true && k_while < 100)
           {
             Thread.Sleep(100);
             k_while++;
           }
           cmbTasks.SelectedItem = cmbTasks.DropDownItems.ElementAt(0);
           Flag_do_command = false;
           ResetProgress(null);
         }
         UpdateData();
       }
       else
         MessageBox.Show((IWin32Window)this, "Нет выполняемых задач", "Ошибка");
     }
  }
}

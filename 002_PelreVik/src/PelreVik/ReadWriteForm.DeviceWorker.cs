/*
 * Runs one step of writing configuration to the devices of a task. Each call reads
 * task.StatOwnbaseAction, does that state's work and sets the next state, so the caller has to
 * invoke it again and again until the state reaches OK or ERROR. UNKNOWN prepares the device list
 * and selects device 0. The write states hand off to WriteOneDeviceConf. END_CONF either moves on
 * to the next device or, after the last one, may send a reset to the device chosen by
 * GetDeviceForReset. WAIT_AFTER_RESET_SEND polls the command queue under task.lockCommandList
 * until the reset is settled. Progress bars and tree nodes are updated only by posting to
 * synchronization contexts.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PelreVik.Properties;
using ZBUS;
using ZBUSServer;

namespace PelreVik
{
	public partial class DeviceWorker
	{
		/// <summary>
		/// Advances the task's state machine by one state per call. uiTContext is the caller's
		/// context, while uiContext is the class field, and both receive progress posts.
		/// </summary>
		public void DoArrayCommandWaitWAnswer(BaseAction task, SynchronizationContext uiTContext)
		{
			ModifiProgressBar x = null;
			int num = 0;
			string text = null;
			ModifiWTreeNod mtn = null;
			ModifiTreeNod mtn2 = null;
			bool flag2;
			bool c;
			bool flag3;
			DialogResult dialogResult;
			try
			{
				// Work goes ahead without a current device only in UNKNOWN, because that state is
				// where the current device gets chosen; every other case falls through to the
				// check after the switch.
				if (task != null && (task.DevCurrent != null || task.StatOwnbaseAction == ZBUS_NOTICES_OWN.UNKNOWN))
				{
					switch (task.StatOwnbaseAction)
					{
					case ZBUS_NOTICES_OWN.UNKNOWN:
					{
						// The shared report list is cleared when this is the only task or when
						// isRezTask matches it, so results of an earlier run are not mixed in.
						if (task.AllPortopistask.isOneTask || task.AllPortopistask.isRezTask(task))
						{
							task.AllPortopistask.LstClear();
						}
						InLstReport = true;
                        if (task.GetDevCount() > 0)
                        {
                            num = 0;
                            // IsConfigMode is reset on every device before the sequence starts.
                            while (num < task.GetDevCount())
							{
								task.GetRefDevFromList(num).IsConfigMode = false;
								num++;
							}
							// The sequence always starts at index 0. DevCurrent is checked right
							// after this, so if no device was selected the task ends in
							// ERROR_INITCOMPLETE.
							task.CurrentDeviceInList = 0;
							task.GetRefDevFromList(0).StatOwn = ZBUS_NOTICES_OWN.UNKNOWN;
							task.GetDevFromList(0);
							if (task.DevCurrent != null)
							{
								PelreVikMain.AddUserLogEntry(string.Format("DoArrayCommandWaitWAnswer для {1:x} task.statOwn {0} devCurrent.statOwn {2}", task.StatOwnbaseAction, task.DevCurrent.FullAdress, task.DevCurrent.StatOwn));
								c = true;
                                // If the current device is the one linked to the COM port and is
                                // of CU type, its children list must pass
                                // ProverkaChildrnListEqual; a mismatch stops the task before
                                // anything is written.
                                if (DeviceLinkToCom != null && DeviceLinkToCom.FullAdress == task.DevCurrent.FullAdress && GetString.isCuType(task.DevCurrent.DevType))
                                {
                                    c = parent.ProverkaChildrnListEqual(task.DevCurrent, true, true);
                                }
                                    if (c)
                                    {
                                        task.StatOwnbaseAction = ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE;
                                        x = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, "", task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
                                        uiContext.Post(parent.ResetProgress, x);
                                    }
                                    else
                                    {
                                        task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                    }
							}
							else
							{
								task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
							}
						}
						else
						{
							task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
						}
						break;
					}
					// All three write states go to WriteOneDeviceConf, which sets the state that
					// follows.
					case ZBUS_NOTICES_OWN.CONFCOMMANDSEND:
					case ZBUS_NOTICES_OWN.CONFCOMMANDSEND_REPEAT:
					case ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE:
						WriteOneDeviceConf(task);
						break;
					case ZBUS_NOTICES_OWN.END_CONF:
						task.ClearStatus();
						PelreVikMain.AddUserLogEntry(string.Format("DoArrayCommandWaitWAnswer для {1:x} task.statOwn {0} devCurrent.statOwn {2} task.CurrentDeviceInList {3} ", task.StatOwnbaseAction, task.DevCurrent.FullAdress, task.DevCurrent.StatOwn, task.CurrentDeviceInList));
						// Checks whether this is the last device. For example, with GetDevCount()
						// of 3, index 2 takes this branch, while indexes 0 and 1 advance.
						if (task.CurrentDeviceInList == task.GetDevCount() - 1)
						{
							// A device that was not written is only logged as a warning; the
							// sequence still finishes.
							if (task.DevCurrent.StatWriteProg != StateProg.WRITED && task.DevCurrent.StatWriteProg != StateProg.WRITED_VERIFI_YES)
							{
								text = task.DevCurrent.FormErrorWriteCDonfMessage(parent.AdapterAddress);
								PelreVikMain.AddUserLogEntry(string.Format("{0} {1}", "_DRV_WARNING_ ", text));
							}
							// The current device is stored back into the list and then posted to
							// both tree views and the progress bar.
							task.SetDevInList(task.DevCurrent, task.CurrentDeviceInList);
							task.ModifyCurrent = true;
							task.SetDevInList(task.DevCurrent, task.CurrentDeviceInList);
							mtn = new ModifiWTreeNod(task.ModifyCurrent, task.DevCurrent, task.lockdevList, task.GetRefToList());
							uiTContext.Post(parent.ModifiTargetNodeTree, mtn);
							mtn2 = new ModifiTreeNod(task.ModifyCurrent, task.DevCurrent, task.lockdevList, task.GetRefToList());
							uiTContext.Post(parent.ModifiSelectNodeTree, mtn2);
							x = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, "", task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
							uiTContext.Post(parent.UpdateProgress, x);
							// An adapter with FullAdress below 256 gets no reset, and the outcome
							// comes from TaskDoResult: 0 or 1 leads to INITCOMPLETE, and 2 or more
							// leads to ERROR_INITCOMPLETE.
							if (GetString.isAdapterType(task.DevCurrent.DevType) && task.DevCurrent.FullAdress < 256uL)
							{
								if (task.TaskDoResult < 2)
								{
									task.StatOwnbaseAction = ZBUS_NOTICES_OWN.INITCOMPLETE;
								}
								else
								{
									task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
								}
							}
							else if (task.AllPortopistask.DoResetSend(task))
							{
								// DoResetSend decides whether a reset follows the write. If no
								// device for the reset is found, the task goes to
								// ERROR_INITCOMPLETE.
								if (SendResetForEndWriteConf(task))
								{
									task.StatOwnbaseAction = ZBUS_NOTICES_OWN.WAIT_AFTER_RESET_SEND;
									InStatusPanel(task);
								}
								else
								{
									task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
								}
							}
							else
							{
								task.StatOwnbaseAction = ZBUS_NOTICES_OWN.INITCOMPLETE;
							}
							task.ModifyCurrent = true;
							x = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, "", task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
							uiContext.Post(parent.UpdateProgress, x);
						}
						else
						{
							try
							{
								task.ModifyCurrent = true;
								if (task.DevCurrent.StatWriteProg != StateProg.WRITED && task.DevCurrent.StatWriteProg != StateProg.WRITED_VERIFI_YES)
								{
									text = task.DevCurrent.FormErrorWriteCDonfMessage(parent.AdapterAddress);
									PelreVikMain.AddUserLogEntry(string.Format("{0} {1}", "_DRV_WARNING_ ", text));
								}
								task.SetDevInList(task.DevCurrent, task.CurrentDeviceInList);
								mtn = new ModifiWTreeNod(task.ModifyCurrent, task.DevCurrent, task.lockdevList, task.GetRefToList());
								uiTContext.Post(parent.ModifiTargetNodeTree, mtn);
								mtn2 = new ModifiTreeNod(task.ModifyCurrent, task.DevCurrent, task.lockdevList, task.GetRefToList());
								uiTContext.Post(parent.ModifiSelectNodeTree, mtn2);
								x = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, "", task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
								uiTContext.Post(parent.UpdateProgress, x);
								// Moves to the next device, marks it UNKNOWN and selects it, then
								// writes it from WAIT_WRITE_DEVICE. Any exception thrown while
								// switching devices is caught below and ends the task in
								// ERROR_INITCOMPLETE.
								task.CurrentDeviceInList++;
								task.GetRefDevFromList(task.CurrentDeviceInList).StatOwn = ZBUS_NOTICES_OWN.UNKNOWN;
								task.GetDevFromList(task.CurrentDeviceInList);
								task.StatOwnbaseAction = ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE;
							}
							catch (Exception ex2)
							{
								PelreVikMain.AddUserLogEntry(string.Format("{0} DoArrayCommandWaitWAnswer смена текущего устройства {1},{2}", " _DRV_EXCEPTION_ ", (propAll != null) ? propAll.GetOPisConnect() : port.ToString(), ex2.ToString()));
								task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
							}
						}
						break;
					case ZBUS_NOTICES_OWN.WAIT_AFTER_RESET_SEND:
					{
						// The queue count is read under the lock, the lock is released, and then
						// it is taken again for NewCommandCanOrNotCanSend, so the queue can change
						// between the two steps.
						int num3 = 0;
						flag2 = false;
						try
						{
							Monitor.Enter(task.lockCommandList, ref flag2);
							num3 = task.ListCommandSendCount();
						}
						finally
						{
							if (flag2)
							{
								Monitor.Exit(task.lockCommandList);
							}
						}
						if (num3 > 0)
						{
							flag3 = false;
							try
							{
								Monitor.Enter(task.lockCommandList, ref flag3);
								task.NewCommandCanOrNotCanSend(GetDeviceForReset(task));
							}
							finally
							{
								if (flag3)
								{
									Monitor.Exit(task.lockCommandList);
								}
							}
						}
						// The wait ends once KodSend is non-zero or the queue is empty. A
						// ClearStatus result of S_WAIT keeps the state unchanged for the next
						// call, S_FAULT leads to ERROR_INITCOMPLETE, and any other value leads to
						// INITCOMPLETE.
						if (task.GetKodSend() != 0 || num3 == 0)
						{
							PH_DRV_STATE_CONF_SIZE pH_DRV_STATE_CONF_SIZE = task.ClearStatus();
							if (pH_DRV_STATE_CONF_SIZE != PH_DRV_STATE_CONF_SIZE.S_WAIT)
							{
								BaseDevice deviceForReset = GetDeviceForReset(task);
								StringBuilder stringBuilder = new StringBuilder(string.Format("WDoArrayCommandWaitWAnswer->KodSend {0:x}, kolQuery {1}, DevCurrent.StatOwn {2} ", task.GetKodSend(), num3, deviceForReset.StatOwn));
								if (pH_DRV_STATE_CONF_SIZE == PH_DRV_STATE_CONF_SIZE.S_FAULT)
								{
                                    PelreVikMain.AddUserLogEntry(string.Format("{2}  {3}DoArrayCommandWaitWAnswer->Ошибка косанды сброс {4}{0} {1} ", StaticFunction.getAddressText(deviceForReset.FullAdress), deviceForReset.DevType, "_DRV_WARNING_ ", " _F:", " _ADR:"));
									task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
								}
								else
								{
									task.StatOwnbaseAction = ZBUS_NOTICES_OWN.INITCOMPLETE;
								}
							}
						}
						break;
					}
					case ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE:
						// Final failure path. It clears InLstReport, resets the progress bar with
						// label text 6 and leaves the task in ERROR.
						InLstReport = false;
						x = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, GetString.GetTextForProgressLabel(6, task), task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
						uiContext.Post(parent.ResetProgress, x);
						task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
						// The result dialog appears only for a single task. It shows a warning
						// icon when TaskDoResult is non-zero, pressing OK builds the error report,
						// and the list is cleared whichever button is pressed.
						if (task.AllPortopistask != null && task.AllPortopistask.isOneTask)
						{
							text = GetString.GetResultWriteString(task.TaskDoResult);
							dialogResult = ((task.TaskDoResult != 0) ? MessageBox.Show(text, Resources._str_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) : MessageBox.Show(text, Resources._str_Message, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk));
							if (dialogResult == DialogResult.OK)
							{
								task.AllPortopistask.FormingErrorWriteReport(task);
							}
							task.AllPortopistask.LstClear();
						}
						break;
					// Final success path. It mirrors the failure path, using label text 5 and
					// ending in OK.
					case ZBUS_NOTICES_OWN.INITCOMPLETE:
						InLstReport = false;
						x = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, GetString.GetTextForProgressLabel(5, task), task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
						uiContext.Post(parent.ResetProgress, x);
						task.StatOwnbaseAction = ZBUS_NOTICES_OWN.OK;
						if (task.AllPortopistask != null && task.AllPortopistask.isOneTask)
						{
							text = GetString.GetResultWriteString(task.TaskDoResult);
							dialogResult = ((task.TaskDoResult != 0) ? MessageBox.Show(text, Resources._str_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) : MessageBox.Show(text, Resources._str_Message, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk));
							if (dialogResult == DialogResult.OK)
							{
								task.AllPortopistask.FormingErrorWriteReport(task);
							}
							task.AllPortopistask.LstClear();
						}
						break;
					// An unexpected state is only logged and left unchanged, so every later call
					// logs it again.
					default:
						PelreVikMain.AddUserLogEntry(string.Format("{0} DoArrayCommandWaitWAnswer Неожидаемое состояние ожидания port {1},task.StatOwnbaseAction {2}", "_DRV_WARNING_ ", (propAll != null) ? propAll.GetOPisConnect() : port.ToString(), task.StatOwnbaseAction));
						break;
					}
					return;
				}
				// Reached when there is no current device outside UNKNOWN. A task already in OK is
				// left as it is; any other state becomes ERROR and a dialog is shown.
				if (task.StatOwnbaseAction != ZBUS_NOTICES_OWN.OK)
				{
					task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
					PelreVikMain.AddUserLogEntry(string.Format("DoArrayCommandWaitWAnswer : Не нашли текущего устройств"));
					MessageBox.Show(parent, "НЕ выбрано устройство для записи", Resources._str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex3)
			{
				// Any exception is logged with the port description and puts the task in ERROR.
				PelreVikMain.AddUserLogEntry(string.Format("{0} DoArrayCommandWaitWAnswer {1},{2}", " _DRV_EXCEPTION_ ", (propAll != null) ? propAll.GetOPisConnect() : port.ToString(), ex3.ToString()));
				task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
			}
		}

		/// <summary>
		/// Marks the children of the current device as UNKNOWN_PARENTPROBLEM when the device is of
		/// adapter, PO or CU type. A type that matches more than one check is marked once for each
		/// match, and other types are left alone.
		/// </summary>
		public void RemoveAllChidr(BaseAction task)
		{
			if (task != null && task.DevCurrent != null)
			{
				DEVICES devType = task.DevCurrent.DevType;
				if (GetString.isAdapterType(devType))
				{
					task.ChangeStateChildrnDevice(task.DevCurrent, StateDev.UNKNOWN_PARENTPROBLEM);
				}
				if (GetString.isPoType(devType))
				{
					task.ChangeStateChildrnDevice(task.DevCurrent, StateDev.UNKNOWN_PARENTPROBLEM);
				}
				if (GetString.isCuType(devType))
				{
					task.ChangeStateChildrnDevice(task.DevCurrent, StateDev.UNKNOWN_PARENTPROBLEM);
				}
			}
		}

		/// <summary>
		/// Returns true only when GetDeviceForReset finds a device. That device is marked
		/// WAIT_AFTER_RESET_SEND, made current and given a queued wait command, and then the queue
		/// is offered for sending. The caller's next state depends on the result.
		/// </summary>
		public bool SendResetForEndWriteConf(BaseAction task)
		{
			bool result = false;
			BaseDevice baseDevice = null;
			bool flag;
			if (task != null)
			{
				baseDevice = GetDeviceForReset(task);
				if (baseDevice != null)
				{
					baseDevice.StatOwn = ZBUS_NOTICES_OWN.WAIT_AFTER_RESET_SEND;
					task.SetDevCurrent(baseDevice);
					result = true;
					PelreVikMain.AddUserLogEntry(string.Format("{3}  {4}SendResetForEndWriteConf->(команда Сброса  для {5}{0} Send {6}{1} Reseive {7}{2})", StaticFunction.getAddressText(baseDevice.FullAdress), ZBUS_COMMANDS.CMD_RST_RESET, ZBUS_NOTICES.EVT_RESET, " %%", " _F:", " _ADR:", " _K:", " _I:"));
					task.FormWaitCommand(baseDevice, false, 208, 192, 255, 0, 0, null, ZBUS_NOTICES_OWN.WAIT_AFTER_RESET_SEND);
					flag = false;
					try
					{
						// flag becomes true only if the lock was actually taken, so the finally
						// block exits only in that case.
						Monitor.Enter(task.lockCommandList, ref flag);
						task.NewCommandCanOrNotCanSend(baseDevice);
					}
					finally
					{
						if (flag)
						{
							Monitor.Exit(task.lockCommandList);
						}
					}
				}
				else
				{
					PelreVikMain.AddUserLogEntry(string.Format("{0} При записи сброс не делали, не нашди в списке центрального устройства", "_DRV_WARNING_ "));
				}
			}
			return result;
		}

		/// <summary>
		/// Picks the device to reset. When parent.isMainInFile is false and the list is not empty,
		/// it is the first device in the list, or null if that device is an adapter. Otherwise,
		/// which includes an empty list, it is task.ParentPlat. Exceptions are recorded and null is
		/// returned.
		/// </summary>
		private BaseDevice GetDeviceForReset(BaseAction task)
		{
			BaseDevice result = null;
			try
			{
				if (!parent.isMainInFile && task.GetDevCount() > 0)
				{
					BaseDevice refDevFromList = task.GetRefDevFromList(0);
					if (!GetString.isAdapterType(refDevFromList.DevType))
					{
						result = refDevFromList;
					}
				}
				else if (task.ParentPlat != null)
				{
					result = task.ParentPlat;
				}
			}
			catch (Exception e)
			{
				PelreVikMain.AddException(e);
			}
			return result;
		}
	}
}

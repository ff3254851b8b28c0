/*
 * Handles one notice from the device bus on behalf of a DeviceWorker. It corrects the sender
 * address from the raw address bytes according to the kind of linked device and finds the sender
 * in the parent's device tree. Error notices are matched against the running task's command state.
 * A notice from the task's own device is dispatched by kind to update device state, versions,
 * journals or configuration pages, and is then reported to the task. A notice from any other
 * device found in the tree only updates that device and its tree node. All UI changes are posted
 * through uiContext, and every exception is caught and logged.
 */
using System.IO.Ports; 
using System; 
using System.Collections.Generic; 
using ZBUS; 
using System.Windows.Forms; 

namespace PelreVik
{
	public partial class DeviceWorker
	{
		/// <summary>
		/// Processes one notice. task may be null, and then only the branch for devices other than
		/// the task's device can run. data may be null or short, and each case checks its own
		/// length. dt is only forwarded to MessageProg_B1. A0 and A1 come from the notice and
		/// select a page, journal or subcode, depending on kod.
		/// </summary>
		public void MessageProg( BaseAction task ,  ZBUS_NOTICES kod ,  byte[] adrl ,  byte A0 ,  byte A1 ,  byte[] data ,  byte[] dt ){   
			try {
				byte lAddress = 0;
				BaseDevice dev = null;
				ActiveStateJur currentReadedJur = null;
				// The decoded address is shifted right by 16 bits, so the low 16 bits are dropped.
				// For example, 0x0A120000 gives 0x0A12 (2578), which is not below 256. Any result
				// below 256 starts out flagged as broadcast, and the device is then looked up as
				// the tree root, address 0.
				UInt64 bAdress = StaticFunction.setAddressFields( adrl ) >> 16;
				BaseDevice currDevReceived = null;
				bool isBroadcast = bAdress < 256 ;
				// A known linked device that is not an adapter, or an adapter whose full address
				// exceeds 256, turns off the broadcast case. For link types other than PO, the
				// received address is also recomputed relative to the link's full address, and
				// both forms are logged.
				if ((DeviceLinkToCom != null && DeviceLinkToCom.DevType != DEVICES.UNKNOWN) && (!GetString.isAdapterType( DeviceLinkToCom.DevType ) || DeviceLinkToCom.FullAdress > 256 )){
					isBroadcast = false;
					if (!GetString.isPoType( DeviceLinkToCom.DevType )){
						bAdress = GetString.CorrAddresIfNotMainInFile( DeviceLinkToCom.FullAdress ,  bAdress ,  false );
						PelreVikMain.AddUserLogEntry( string.Format( "подключение не к адаптеру пересчет адрес из {0:x} в {1:x} базовый {2:x}" ,  StaticFunction.setAddressFields( adrl ) >> 16 ,  bAdress ,  DeviceLinkToCom.FullAdress ));
						}
					}
				else if (DeviceLinkToCom != null ){
					// Adapter link: only the low byte of the adapter address is compared. For
					// example, 0x0305 % 256 = 0x05, so a received 0x05 counts as the adapter
					// itself, and that flag is passed to the address correction.
					byte lAdapter = (byte)(DeviceLinkToCom.FullAdress % 256);
					isBroadcast = false;
					if (lAdapter == bAdress)
						isBroadcast = true;
					// With no linked device this branch is skipped and the address is kept as
					// received.
					bAdress = GetString.CorrAddresIfAdapterExist( lAdapter ,  bAdress ,  isBroadcast,false );
					}
				// A broadcast notice resolves to the tree node at address 0. Anything else uses
				// the corrected address, not the raw one.
				if (isBroadcast )
					currDevReceived = parent.FindDeviceInTree( 0ul ,  true );
				else
					currDevReceived = parent.FindDeviceInTree( bAdress ,  true );
				// A missing node is only logged. Processing continues, and the task's device is
				// used as the fallback target below.
				if (currDevReceived == null )
					PelreVikMain.AddUserLogEntry( string.Format( "В дереве устройство с адресом  не найдено {0:x}" ,  bAdress ));
				if (task != null )
					PelreVikMain.AddUserLogEntry( string.Format( "DevCurrent.FullAdress {0:x} devCurr.FullAdress {1:x} ind {2} task.FullAdres {3:x}" ,  task.DevCurrent != null ? task.DevCurrent.FullAdress : 0 ,  currDevReceived != null ? currDevReceived.FullAdress : 0 ,  task.CurrentDeviceInList ,  task.GetRefDevFromList( task.CurrentDeviceInList ) != null ? task.GetRefDevFromList( task.CurrentDeviceInList ).FullAdress : 0 ));
				PelreVikMain.AddUserLogEntry( string.Format( "MessageProg-> kod {2} dev (от которого получено сообщение {0:x} платы {1:x}  adrl {3} {4:x} {5:x} dev.StatOwn {6})" ,  currDevReceived != null ? currDevReceived.FullAdress : 0 ,  task != null && task.DevCurrent != null ? task.DevCurrent.FullAdress : 0 ,  kod ,  StaticFunction.getDataText( adrl ) ,  StaticFunction.setAddressFields( adrl ) ,  bAdress ,  task != null && task.DevCurrent != null ? task.DevCurrent.StatOwn : ZBUS_NOTICES_OWN.UNKNOWN  ));
				// The device found in the tree takes priority over task.DevCurrent. If both are
				// null, the error block below is skipped.
				if (currDevReceived != null )
					dev = currDevReceived;
				else if (task != null )
					dev = task.DevCurrent;
				// Error notices (ERR_CMD, ERR_ADR) are handled here only when a task and a target
				// device exist. These notices never reach OpisCommandReceived below, so this block
				// alone sets the command state.
				if (task != null && dev != null && (kod == ZBUS_NOTICES.ERR_CMD || kod == ZBUS_NOTICES.ERR_ADR)) {
					lAddress = 1;
					if (DeviceLinkToCom == null || !GetString.isCuType( DeviceLinkToCom.DevType ))
						lAddress = 0;
					// data[0] is read as the error code and data[1] as a low address byte. Missing
					// bytes stay 0. A zero error code skips the main dispatch and only reaches the
					// two else branches further down.
					byte Err_Kod = 0;
					byte fulladr = 0;
					// Starts true. Each branch that accepts the error clears it. If it is still
					// true at the end, the task's device is marked ERROR_SAVECOMPLETE.
					bool isNeedSendAbortCommand = true;
					// Counts consecutive error notices for this device. It is reset to 0 when any
					// other notice from the matched task device is processed, and the adapter
					// branch below reads it to tolerate one error.
					dev.CountError = dev.CountError + 1 ;
					if (data != null && data.Length > 0)
						Err_Kod = data[ 0 ];
					if (data != null && data.Length > 1)
						fulladr = data[ 1 ];
					if (Err_Kod != 0){
						if (Err_Kod != 0 && task.GetRefDevFromList( task.CurrentDeviceInList ) != null ){
							PelreVikMain.AddUserLogEntry( string.Format( "MessageProg-> kod_ret-{0} kod_adr {1} dev.Aress {2:x}  task -adr {3:x}  {4:x}" ,  Err_Kod ,  fulladr ,  dev.FullAdress ,  task.GetRefDevFromList( task.CurrentDeviceInList ).FullAdress ,  currDevReceived != null ? currDevReceived.FullAdress * 256 + fulladr : 0  ));
							// The error targets a sub-device when the sender address * 256 +
							// fulladr equals the current list entry. For example, sender 0x12 and
							// fulladr 0x05 give 0x1205. In that case the command fails, task
							// status is cleared, both devices go offline, and the tree node is
							// refreshed on the UI thread.
							if (fulladr != 0 && currDevReceived != null && ((currDevReceived.FullAdress * 256) + fulladr) == task.GetRefDevFromList( task.CurrentDeviceInList ).FullAdress  ){
								task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
								task.ClearStatus();
								task.GetRefDevFromList( task.CurrentDeviceInList ).StatDev = StateDev.OFFLINE;
								if (task.DevCurrent != null ) task.DevCurrent.StatDev = StateDev.OFFLINE;
								ModifiTreeNod nodMessage1 = new ModifiTreeNod(  true ,  task.GetRefDevFromList( task.CurrentDeviceInList ) );
								this.uiContext.Post(parent.ModifiSelectNodeTree ,  nodMessage1 );
								}
							else if (task.DevCurrent != null && GetString.isAdapterType( task.DevCurrent.DevType ) && Err_Kod == 129 )
							{
								// For adapter error code 129, the first error (CountError 1) is
								// ignored, so no abort follows. From the second error on, the
								// command is aborted. The modal warning appears only when the
								// count is exactly 2, so it shows once per run of consecutive
								// errors.
								if (task.DevCurrent != null ){
									if ((dev.CountError >= 2 )){
										PelreVikMain.AddUserLogEntry( "Много a1 полученный при отправки страниц на запись" );
										if (dev.CountError == 2 )
											MessageBox.Show( string.Format( "Запись конфигурации  устройства {0:x} {1} невозможна. Проверьте соответствует ли выбранная для конфигурирования в файле версия с версией прошивки устройства ." ,  dev.FullAdress ,  dev.DevType ) ,  "Предупреждение" ,  MessageBoxButtons.OK ,  MessageBoxIcon.Error );
										isNeedSendAbortCommand = true;
										}
									else {
										isNeedSendAbortCommand = false;
										PelreVikMain.AddUserLogEntry( "Игнорируем a1 полученный при отправки страниц на запись" );
										}
									}
								}
							else if (task.DevCurrent != null && GetString.isAdapterType( task.DevCurrent.DevType ) && (task.GetKodSend() == 1 ))
							{
								// For an adapter whose last sent code is 1, the error counts as
								// success only when the command descriptor has A0 3 and A1 1. The
								// size record with key 259 gets the same result, and 259 matches
								// the key form A1*256+A0 used below (1*256+3).
								if (task.DevCurrent != null ){
									uint paramOneKey = 259;
									if (GetString.isAdapterType( task.DevCurrent.DevType ) && task.GetOpisCommandA0() == 3 && task.GetOpisCommandA1() == 1 ){
										isNeedSendAbortCommand = false;
										task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_SUCCESS );
										task.DevCurrent.SetStateSizeConf( paramOneKey ,  PH_DRV_STATE_CONF_SIZE.S_SUCCESS );
										}
									else {
										task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
										task.DevCurrent.SetStateSizeConf( paramOneKey ,  PH_DRV_STATE_CONF_SIZE.S_FAULT );
										}
									}
								}
							else if (task.GetKodSend() == Err_Kod )
							{
								// The cases from here on apply only when the error code equals the
								// code just sent. Code 134 is accepted as success without an
								// abort.
								if (task.GetKodSend() == 134 ){
									isNeedSendAbortCommand = false;
									task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_SUCCESS );
									PelreVikMain.AddUserLogEntry( "MessageProg - A1 как сброс неисправностей" );
									}
								else if (task.GetKodSend() == 13 )
								{
									// Code 13 never aborts. It fails a READ_VERSION command but
									// lets every other command succeed. A version of 0.0 on the
									// sender and on the task device is raised to 0.1, with the
									// version object created first when missing, and the tree node
									// is refreshed.
									isNeedSendAbortCommand = false;
									if (task.Command == SELECTED_ACTION.READ_VERSION )
										task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
									else
										task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_SUCCESS );
									if (currDevReceived != null ){
										if (currDevReceived.ver == null ) currDevReceived.ver = new VersijaPR( 0 ,  0 );
										if (currDevReceived.ver.VersijaPrefix == 0 && currDevReceived.ver.Versija == 0 ){
											currDevReceived.ver.Versija = 1;
											}
										}
									if (task.DevCurrent != null ){
										if (task.DevCurrent.ver == null ) task.DevCurrent.ver = new VersijaPR( 0 ,  0 );
										if (task.DevCurrent.ver.VersijaPrefix == 0 && task.DevCurrent.ver.Versija == 0 ){
											task.DevCurrent.ver.Versija = 1;
											}
										}
									ModifiTreeNod nodMessage1 = new ModifiTreeNod(  true ,  dev );
									this.uiContext.Post(parent.ModifiSelectNodeTree ,  nodMessage1 );
									}
								else if (Enum.IsDefined( typeof ( Type_Active_Jurnal ) ,  (int)task.GetOpisCommandA1() ) && (task.GetKodSend() == 16 || task.GetKodSend() == 8 )) {
									// Journal case: the descriptor's A1 must be a defined
									// Type_Active_Jurnal, and the sent code must be 16 or 8. Only
									// PO devices with a notice A1 above 0 are handled further.
									// Every other combination fails the command and leaves the
									// abort flag set.
									PelreVikMain.AddUserLogEntry( string.Format( " {0} MessageProg -(Error) не получили  число событий  или страница в активном журнале {3} ошибка  {1} {2} ADR {4}" ,  "_DRV_WARNING_ " ,  Err_Kod ,  fulladr ,  task.GetOpisCommandA1() ,  StaticFunction.getAddressText( dev.FullAdress ) ));
									if (GetString.isPoType( dev.DevType ) && A1 > 0){
										try {
											// For code 16 the journal is flagged NotCanRead, and
											// the command still succeeds, so the task can go on
											// without that journal. Code 8 fails the command but
											// suppresses the abort.
											if (task.GetKodSend() == 16 ){
												Type_Active_Jurnal typeJur = (Type_Active_Jurnal)(task.GetOpisCommandA1());
												dev.SetTypeReadJur( typeJur ,  TypeReadJur.NotCanRead );
												PelreVikMain.AddUserLogEntry( string.Format( "  Установлен флаг журнала  {0} в  {1} для {2}" ,  typeJur ,  TypeReadJur.NotCanRead ,  StaticFunction.getAddressText( dev.FullAdress ) ));
												isNeedSendAbortCommand = false;
												task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_SUCCESS );
												}
											else if (task.GetKodSend() == 8 ){
												Type_Active_Jurnal typeJur = (Type_Active_Jurnal)(task.GetOpisCommandA1());
												PelreVikMain.AddUserLogEntry( string.Format( "  Ошибка при чтении журнала  {0}  для {1}" ,  typeJur ,  StaticFunction.getAddressText( dev.FullAdress ) ));
												isNeedSendAbortCommand = false;
												task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
												}
											}
										catch (Exception exc){
											// Any exception during the cast or flagging fails the
											// command. isNeedSendAbortCommand keeps whatever value
											// it had reached.
											task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
											}
										}
									else
										task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
									}
								else {
									// Any other matching error code takes the list device and the
									// task's device offline, refreshes the tree node and fails the
									// command. The abort flag stays true.
									task.GetRefDevFromList( task.CurrentDeviceInList ).StatDev = StateDev.OFFLINE;
									if (task.DevCurrent != null ){
										task.DevCurrent.StatDev = StateDev.OFFLINE;
										}
									ModifiTreeNod nodMessage1 = new ModifiTreeNod(  true ,  task.GetRefDevFromList( task.CurrentDeviceInList ) );
									this.uiContext.Post(parent.ModifiSelectNodeTree ,  nodMessage1 );
									task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
									}
								}
							}
						}
					else if (fulladr == 0 && Err_Kod != 0 && kod == ZBUS_NOTICES.ERR_ADR && GetString.isPoType( dev.DevType ) )
						PelreVikMain.AddUserLogEntry( string.Format( " {0} MessageProg При получении ошибки {2} на запрос т на адрес {1}" ,  "_DRV_WARNING_ " ,  kod ,  fulladr ));
					else if (Err_Kod == 0 && task.GetKodSend() == 13 )
					{
						// Error code 0 with sent code 13 follows the same success rule as the
						// nonzero 13 case above, but it changes no versions and posts no tree
						// update.
						isNeedSendAbortCommand = false;
						if (task.Command == SELECTED_ACTION.READ_VERSION )
							task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
						else
							task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_SUCCESS );
						}
					// Only the task's device gets ERROR_SAVECOMPLETE. The tree node that sent the
					// notice is not changed here.
					if (isNeedSendAbortCommand == true ){
						if (task.DevCurrent != null ) task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
						}
					}
				// Stays true unless the notice matches the task's device. A true value with a
				// known sender sends processing to the branch for other devices at the end.
				bool addlog = true;
				if (task != null && (task.DevCurrent != null || task.GetRefDevFromList( task.CurrentDeviceInList ) != null ))
				{
					// The task's current device takes priority over the current list entry. This
					// reassigns dev even after the error block used the tree node.
					dev = task.DevCurrent != null ? task.DevCurrent : task.GetRefDevFromList( task.CurrentDeviceInList );
					// A match means either the tree node has the same address as the task device,
					// or no node was found and the task device's address equals the corrected
					// address. Error notices that match also arrive here, but the switch does
					// nothing for them.
					if ((currDevReceived != null && currDevReceived.FullAdress == dev.FullAdress) || (currDevReceived == null && dev.FullAdress == bAdress ))
					{
						addlog = false;
						// lAddress is the data offset for the type and version bytes. It is 1 only
						// when linked to a CU device. For example, with a CU link and data {0x04,
						// 0x12}, the type is read from data[1], which is 0x12.
						lAddress = 1;
						if (DeviceLinkToCom == null || !GetString.isCuType( DeviceLinkToCom.DevType ))
							lAddress = 0;
						// Only a single-device PO journal read selects a target journal. In every
						// other case currentReadedJur stays null, and the journal-page cases below
						// fail the command instead of reading into it.
						if (task != null && task.Command == SELECTED_ACTION.READ_JURNAL_FAULT && task.GetDevCount() == 1 && GetString.isPoType( task.DevCurrent.DevType )){
							currentReadedJur = task.DevCurrent.MJur;
							}
						if (task != null && task.Command == SELECTED_ACTION.READ_JURNAL_MASK && task.GetDevCount() == 1 && GetString.isPoType( task.DevCurrent.DevType )){
							currentReadedJur = task.DevCurrent.MaskJurr;
							}
						if (task != null && task.Command == SELECTED_ACTION.READ_JURNAL_FIRE && task.GetDevCount() == 1 && GetString.isPoType( task.DevCurrent.DevType )){
							currentReadedJur = task.DevCurrent.FJur;
							}
						if (task != null && task.Command == SELECTED_ACTION.READ_JURNAL_A && task.GetDevCount() == 1 && GetString.isPoType( task.DevCurrent.DevType )){
							currentReadedJur = task.DevCurrent.AbJur;
							}
						if (task != null && task.Command == SELECTED_ACTION.READ_JURNAL && task.GetDevCount() == 1 && GetString.isPoType( task.DevCurrent.DevType )){
							currentReadedJur = task.DevCurrent.CommonJur;
							}
						if (task != null && task.Command == SELECTED_ACTION.READ_JURNAL_A_ALL && task.GetDevCount() == 1 && GetString.isPoType( task.DevCurrent.DevType )){
							currentReadedJur = task.DevCurrent.AutomaticJur;
							}
						switch (kod){
							// Only a lost-link notice with A0 and A1 both 0 refers to the device
							// itself. When the sender was not found in the tree, the matched device is used.
							case ZBUS_NOTICES.MF_CONNECTION_LOST :
								if (A1 == 0 && A0 == 0 ){
										BaseDevice lostDev = currDevReceived != null ? currDevReceived : dev;
										// The task's device is matched by address and type rather
										// than by reference. It is therefore marked offline as
										// well when it is a separate object describing the same
										// device.
										if (task.DevCurrent != null && task.DevCurrent.FullAdress == lostDev.FullAdress && task.DevCurrent.DevType == lostDev.DevType ) task.DevCurrent.StatDev = StateDev.OFFLINE;
										lostDev.StatDev = StateDev.OFFLINE;
										PelreVikMain.AddUserLogEntry( string.Format( "Потеря связи с {0} {1} " ,  lostDev.FullAdress ,  lostDev.DevType ));
										}
									break;
							// The device is marked MASKED only when A0 and A1 are 0. The pending
							// sent-command list is cleared, and dev gets ERROR_INITCOMPLETE for
							// every A0 and A1.
							case ZBUS_NOTICES.ERR_CMD_NOT_CFGMODE :
									if (A1 == 0 && A0 == 0 ){
										BaseDevice maskedDev = currDevReceived != null ? currDevReceived : dev;
										if (task.DevCurrent != null && task.DevCurrent.FullAdress == maskedDev.FullAdress && task.DevCurrent.DevType == maskedDev.DevType ) task.DevCurrent.StatDev = StateDev.MASKED;
										maskedDev.StatDev = StateDev.MASKED;
										PelreVikMain.AddUserLogEntry( string.Format( "Невозможно выполнить команду в текущем режиме с {0} {1} " ,  maskedDev.FullAdress ,  maskedDev.DevType ));
										}
									task.ListCommandSendClear();
									dev.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
									break;
							// The sender's last raw state bytes are replaced by this notice's data
							// before MessageProg_B1 decodes them. Without a tree node, the task
							// device stores and decodes them instead.
							case ZBUS_NOTICES.STATE :
									PelreVikMain.AddUserLogEntry( "STATE call  MessageProg_B1" );
									if (currDevReceived != null ){
										PelreVikMain.AddUserLogEntry( "STATE call for  devCurr" );
										currDevReceived.lstByteLastStateDev.Clear();
										currDevReceived.lstByteLastStateDev.AddRange( data );
										MessageProg_B1( currDevReceived ,  kod ,  A0 ,  A1 ,  data ,  dt );
										}
									else{
										PelreVikMain.AddUserLogEntry( "STATE call for  dev" );
										dev.lstByteLastStateDev.Clear();
										dev.lstByteLastStateDev.AddRange( data );
										MessageProg_B1( dev ,  kod ,  A0 ,  A1 ,  data ,  dt );
										}
									break;
							// A type notice is accepted only while the task expects receive code
							// 187. Otherwise it is just logged.
							case ZBUS_NOTICES.STATE_TYPE :
									if (task.GetKodReceive() != 187 )
										PelreVikMain.AddUserLogEntry( "MessageProg получен тип ждали другое сообщение" );
									else {
										try {
											if (dev.DevType != DEVICES.UNKNOWN ){
												// A known type must equal data[lAddress]. A received
												// 18 is accepted for MODBUS_ADAPTERMB_RW. On a
												// mismatch the type error is recorded, and the whole
												// data, or only the one byte when the offset is 1,
												// goes to ErrorVerifiSizeConfChange. The thrown
												// exception then sets the command to S_NOT_.
												if (data[ lAddress ] != (byte)dev.DevType ){
													if (data[ lAddress ] != 18 || dev.DevType != DEVICES.MODBUS_ADAPTERMB_RW){
														dev.SetErrType( PH_DRV_DEVICE_TYP_ERROR.ERROR ,  data[ lAddress ] );
														dev.StatWriteProg = StateProg.Type_Error;
														if (lAddress == 0)
															dev.ErrorVerifiSizeConfChange( 0 ,  data );
														else {
															byte[] dt1 = new byte[ 1 ];
															dt1[ 0 ] = data[ lAddress ];
															dev.ErrorVerifiSizeConfChange( 0 ,  dt1 );
															}
														throw new PH_DRV_Exception ( PH_DRV_ERROR_EXCEPTION.ERROR_TYPE );
														}
													}
												}
											else {
												// An unknown type is adopted from the data when
												// DEVICES defines it. If the device is the link or
												// the parent's device, the status bar type is set,
												// and the command, report and status lists are
												// refreshed on the UI thread.
												int typ = data[ lAddress ];
												if ((!Enum.IsDefined( typeof ( DEVICES ) ,  typ )))
													throw new PH_DRV_Exception ( PH_DRV_ERROR_EXCEPTION.ERROR_TYPE );
												else
													dev.DevType = (DEVICES)typ;
												PelreVikMain.AddUserLogEntry( string.Format( "Получен тип ранее не полученный {0} для {1:x}" ,  dev.DevType ,  dev.FullAdress ));
												if ((DeviceLinkToCom != null && dev.FullAdress == DeviceLinkToCom.FullAdress) || parent.Fulladress == dev.FullAdress ){
													PelreVikMain.AddUserLogEntry( string.Format( "Изменяем тип в строке статуса {0} для {1:x}" ,  dev.DevType ,  dev.FullAdress ));
													parent.SetTypeDev( dev.DevType );
													this.uiContext.Post(parent.FillCmdTask ,  task );
													this.uiContext.Post(parent.FillCmdReport ,  task );
													this.uiContext.Post(parent.ChangetoolStripStatusLCommand ,  task );
													}
												}
											}
										catch (PH_DRV_Exception exc){
											// A type error sets S_NOT_ on the command. Any other
											// exception is only logged and leaves the command
											// state unchanged.
											task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_NOT_ );
											PelreVikMain.AddUserLogEntry( string.Format( "{3} EroorSendProg->{0}, {1} {2} " ,  exc.Message ,  exc.KodErr ,  exc.StackTrace ,  "_DRV_WARNING_ " ));
											}
										catch (Exception exc){
											PelreVikMain.AddException( exc );
											}
										}
									break;
							case ZBUS_NOTICES.STATE_SN :
									// The firmware bytes are stored as prefix and version starting
									// at lAddress. The version byte is set only when a second byte
									// exists. dev.ver is written to directly, so it must already
									// exist.
									PelreVikMain.AddUserLogEntry( string.Format( " {0} MessageProg прочитана версия прошивки {1} {2} " ,  " _DRV_INF_ " ,  StaticFunction.getAddressText( dev.FullAdress ) ,  data != null ? StaticFunction.getDataText( data ) : "" ));
									if (data != null && data.Length > lAddress ){
										dev.ver.VersijaPrefix = data[ lAddress ];
										dev.IsvisibleVersion = true;
										if (data.Length > lAddress + 1 )
											dev.ver.Versija = data[ (lAddress + 1) ];
										}
									// Progress is updated for every command. READ_VERSION also
									// refreshes the device's tree node so the new version shows
									// there.
									if (task != null ){
										if (task.Command == SELECTED_ACTION.READ_VERSION ){
											ModifiProgressBar messProgress = new ModifiProgressBar(   task.Command
																								   , task.TimeDo
																								   , task.TimeAll
																								   , GetString.GetTextForProgressLabel( 3  ,  task )
																								   , task.GetDevCount()
																								   , task.CurrentDeviceInList
																								   , dev
                                                                                                   , task.startTime
                                                                                                   );
											this.uiContext.Post(parent.UpdateProgress ,  messProgress );
											ModifiTreeNod nodMessage = new ModifiTreeNod(  true ,  dev );
											this.uiContext.Post(parent.ModifiSelectNodeTree ,  nodMessage );
											}
										else {
											ModifiProgressBar messProgress = new ModifiProgressBar(   task.Command
																								   , task.TimeDo
																								   , task.TimeAll
																								   , GetString.GetTextForProgressLabel( 3  ,  task )
																								   , task.GetDevCount()
																								   , task.CurrentDeviceInList
																								   , dev
                                                                                                   , task.startTime
                                                                                                   );
											this.uiContext.Post(parent.UpdateProgress ,  messProgress );
											}
										}
									break;
							case ZBUS_NOTICES.STATE_J_CURRENT_PAGE :
									if (data != null && data.Length == 2 )
									{
										// The two bytes form the page count. BitConverter uses the
										// platform byte order, which is little-endian on common
										// Windows hardware, so {0x10, 0x02} gives 0x0210 = 528.
										// The value is signed, so counts above 32767 become
										// negative.
										int nom = BitConverter.ToInt16( data ,  0 );
										PelreVikMain.AddUserLogEntry( string.Format( "номер журнала {4} номер страницы журнала {0} 0x{1:x} byte 0- {2:x} 1-{3:x}" ,  nom ,  nom ,  data[ 0 ] ,  data[ 1 ] ,  A1 ));
										if (Enum.IsDefined( typeof ( Type_Active_Jurnal ) ,  (int)A1 ))
										{
											Type_Active_Jurnal typeJur = (Type_Active_Jurnal)A1;
											// The page count and CanRead are stored only for a PO
											// device with a selected journal, and then progress is
											// reset for the page reads. An undefined A1 leaves the
											// command state unchanged, and a length other than 2
											// fails it.
											if (GetString.isPoType( dev.DevType ) && currentReadedJur != null )
											{
												currentReadedJur.KolPage = nom;
												currentReadedJur.Can_read = TypeReadJur.CanRead;
												PelreVikMain.AddUserLogEntry( string.Format( "  Число страниц в журнале  {0} =  {1} ( {5:x} )для {2} command StateOwn{3} task.stateOwn {4}" ,  typeJur ,  nom ,  StaticFunction.getAddressText( dev.FullAdress ) ,  task.GetStateOwn() ,  task.StatOwnbaseAction ,  currentReadedJur.KolPage ));
												ModifiProgressBar messProgress = new ModifiProgressBar(   task.Command
																									   , task.TimeDo
																									   , task.TimeAll
																									   , GetString.GetTextForProgressLabel( 3  ,  task )
																									   , task.GetDevCount()
																									   , task.CurrentDeviceInList
																									   , dev
                                                                                                       , task.startTime
                                                                                                       );
												this.uiContext.Post(parent.ResetProgress ,  messProgress );
												task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_SUCCESS );
												}
											else
												task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
											}
										}
									else {
										task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
										PelreVikMain.AddUserLogEntry( string.Format( "Ошибка при чтении текущей позиции журнала" ));
										}
									break;
							case ZBUS_NOTICES.STATE_J_VOLUME_PAGE :
									// While a task abort is flagged, journal pages are ignored and
									// the command state is not touched.
									if (!AbortTaskFlag)
									{
										if (Enum.IsDefined( typeof ( Type_Active_Jurnal ) ,  (int)A1 ))
										{
											// Journals with A1 above 2 append a new row built from
											// at least 18 bytes. Those with A1 of 2 or less update
											// an existing row instead. An empty page gives S_NOT_
											// rather than success.
											if (A1 > 2){
												Type_Active_Jurnal typeJur = (Type_Active_Jurnal)A1;
												if (GetString.isPoType( dev.DevType ) && data != null && data.Length >= 18 && currentReadedJur != null ){
													ActiveStateJurRow in1 = new ActiveStateJurRow( data );
													ModifiProgressBar messProgress = new ModifiProgressBar(   task.Command
																										   , task.TimeDo
																										   , task.TimeAll
																										   , GetString.GetTextForProgressLabel( 4  ,  task )
																										   , task.GetDevCount()
																										   , task.CurrentDeviceInList
																										   , dev
                                                                                                           , task.startTime
                                                                                                           );
													this.uiContext.Post(parent.UpdateProgress ,  messProgress );
													currentReadedJur.AddRow( in1 );
													PelreVikMain.AddUserLogEntry( string.Format( "  Прочитана страниц в журнале  {0} = запрошена {1} {3} получена {2} {4} для {5}" ,  typeJur ,  task.GetOpisCommandData( 0 ) ,  data[ 0 ] ,  task.GetOpisCommandData( 1 ) ,  data[ 1 ] ,  StaticFunction.getAddressText( dev.FullAdress ) ));
													task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_SUCCESS );
													}
												else
													task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
												}
											else{
												if (currentReadedJur == null )
													task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_FAULT );
												else if (data != null ){
													ModifiProgressBar messProgress = new ModifiProgressBar(   task.Command
																										   , task.TimeDo
																										   , task.TimeAll
																										   , GetString.GetTextForProgressLabel( 4  ,  task )
																										   , task.GetDevCount()
																										   , task.CurrentDeviceInList
																										   , dev
                                                                                                           , task.startTime
                                                                                                           );
													this.uiContext.Post(parent.UpdateProgress ,  messProgress );
													if (!currentReadedJur.IsEmptyPageJurD( data )){
														currentReadedJur.ChangeRow( data );
														task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_SUCCESS );
														}
													else{
														task.SetStateOpisCommand( PH_DRV_STATE_CONF_SIZE.S_NOT_ );
														}
													}
												}
											}
										}
									break;
							default :
									break;
							case ZBUS_NOTICES.EVT_RESET :
									// The device re-enters the wait list and leaves configuration
									// mode. The timers of both the task device and the sender stop
									// only if a reset was awaited, and Kod_received is then
									// cleared so a later reset is not taken as awaited.
									DeviceInizializeWaitListAdd( dev.FullAdress ,  task );
									dev.IsConfigMode = false;
									if (dev.Kod_received == ZBUS_NOTICES.EVT_RESET ){
										dev.WaitReceivTimer.Stop();
										dev.Kod_received = ZBUS_NOTICES.UNKNOWN;
										if (task.WaitReceivCommandTimer.Enabled == true ) task.WaitReceivCommandTimer.Stop();
										}
									if (currDevReceived != null ){
										currDevReceived.IsConfigMode = false;
										if (currDevReceived.Kod_received == ZBUS_NOTICES.EVT_RESET ){
											currDevReceived.WaitReceivTimer.Stop();
											currDevReceived.Kod_received = ZBUS_NOTICES.UNKNOWN;
											if (task.WaitReceivCommandTimer.Enabled == true ) task.WaitReceivCommandTimer.Stop();
											}
										}
									// PO devices stop the parent-config exchange. A task waiting
									// for a reset moves to INITCOMPLETE.
									if (GetString.isPoType( dev.DevType ))
										task.DoSendParendReceiveConfig = false;
									if (task.StatOwnbaseAction == ZBUS_NOTICES_OWN.RESET_INIZIALISE || task.StatOwnbaseAction == ZBUS_NOTICES_OWN.WAIT_AFTER_RESET_SEND )
										task.StatOwnbaseAction = ZBUS_NOTICES_OWN.INITCOMPLETE;
									break;
							case ZBUS_NOTICES.EVT_POWERUP_DONE :
									PelreVikMain.AddUserLogEntry( "EVT_POWERUP_DONE1" );
									// Power-up removes the device from the wait list. The task
									// timer stops only when a reset was awaited, but
									// dev.Kod_received is not cleared here.
									DeviceInizializeWaitListRemove( dev.FullAdress ,  task );
									if (dev.Kod_received == ZBUS_NOTICES.EVT_RESET ){
										if (task.WaitReceivCommandTimer.Enabled == true ) task.WaitReceivCommandTimer.Stop();
										}
									if (dev.StatOwn == ZBUS_NOTICES_OWN.WAIT_AFTER_RESET_SEND )
										dev.StatOwn = ZBUS_NOTICES_OWN.INITCOMPLETE;
									break;
							case ZBUS_NOTICES.EVT_CONFIG_MODE :
									// Entering configuration mode removes the device from the wait
									// list. WAIT_INIZIALISE advances to RESET_INIZIALISE.
									DeviceInizializeWaitListRemove( dev.FullAdress ,  task );
									if (dev.StatOwn == ZBUS_NOTICES_OWN.WAIT_INIZIALISE )
										dev.StatOwn = ZBUS_NOTICES_OWN.RESET_INIZIALISE;
									dev.IsConfigMode = true;
									PelreVikMain.AddUserLogEntry( string.Format( "kod {3} {0:x} {1} IsConfigMode {2}" ,  dev.FullAdress ,  dev.DevType ,  dev.IsConfigMode ,  kod ));
									break;
							// These notice kinds are accepted without any change. They still reach
							// OpisCommandReceived below.
							case ZBUS_NOTICES.EVT_DATETIME_CORRECTION :
									break;
							case ZBUS_NOTICES.CMD_CLK_DATETIME_READ :
									break;
							case ZBUS_NOTICES.STATE_ZONE :
									break;
							case ZBUS_NOTICES.STATE_GROUP :
									break;
							case ZBUS_NOTICES.ERR_NOT_DO :
									// Code 140 sets configuration mode, and kod is rewritten so
									// that the task's OpisCommandReceived below gets
									// EVT_CONFIG_MODE instead of ERR_NOT_DO.
									if (data != null && data.Length > 0){
										if (data[ 0 ] == 140 )
										{
											dev.IsConfigMode = true;
											PelreVikMain.AddUserLogEntry( string.Format( "kod {3} {0:x} {1} IsConfigMode {2}" ,  dev.FullAdress ,  dev.DevType ,  dev.IsConfigMode ,  kod ));
											kod = ZBUS_NOTICES.EVT_CONFIG_MODE;
											}
										}
									break;
							case ZBUS_NOTICES.STATE_CFG_VOLUME_PAGE :
									if (dev != null){
										// Pages are skipped while a task abort is flagged.
										// Otherwise progress carries the answer index, and
										// AuditSizeConf checks the page before any device-specific
										// handling.
										if (!AbortTaskFlag){
											ModifiProgressBar messProgress = new ModifiProgressBar(   task.Command
																									   , task.TimeDo
																									   , task.TimeAll
																									   , GetString.GetTextForProgressLabel( 4  ,  task )
																									   , task.GetDevCount()
																									   , task.CurrentDeviceInList
																									   , dev
                                                                                                       , task.startTime
                                                                                                       );
											messProgress.CurrentAnswer = task.GetOpisCommandNumberInList();
											this.uiContext.Post(parent.UpdateProgress ,  messProgress );
											task.AuditSizeConf( A0 ,  A1 ,  data );
											try {
												// Same key form as the size records. For example, A1
												// 2 and A0 5 give 2*256+5 = 517. A failed lookup or
												// formatting error is only logged.
												uint key = A1 * (uint)256 + A0;
												PelreVikMain.AddUserLogEntry( string.Format( "MessageProg->тoм {0:x} str {1:x} key {2}  получено {3} было  {4}" ,  A1 ,  A0 ,  key ,  StaticFunction.getDataText( data ) ,  StaticFunction.getDataText( dev.GetOneSizeConf( key ).Data ) ));
												}
											catch (Exception exc){
												PelreVikMain.AddUserLogEntry( string.Format( "MessageProg->Ошибка в формате" ));
												}
											// Pages read during a write command are only audited.
											// Any other command may copy the read page into the
											// task's configuration through the type-specific
											// handlers below.
											if (task.Command != SELECTED_ACTION.WRITE_CONFIG && task.Command != SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI ){
												if (GetString.isAdapterType( dev.DevType )){
													// The Modbus RW adapters need A0 nonzero, non-empty
													// data, and either A1 2 or a passing IsUneChar check
													// on byte 0 with 0 or 0xff. The RTU adapter uses A1
													// 3 in that position.
													if ((dev.DevType == DEVICES.MODBUS_ADAPTER_RW || dev.DevType == DEVICES.MODBUS_ADAPTERMB_RW ) && A0 != 0 && data != null && data.Length > 0 && (A1 == 2 || StaticFunction.IsUneChar( data ,  0 ,  0 ) || StaticFunction.IsUneChar( data ,  0xff ,  0 )))
														task.ModifySizeConf_Adp( A1 ,  A0 ,  data ,  dev );
													else if (dev.DevType == DEVICES.MODBUS_ADAPTER_RTU && A0 != 0 && data != null && data.Length > 0 && (A1 == 3 || StaticFunction.IsUneChar( data ,  0 ,  0 ) || StaticFunction.IsUneChar( data ,  0xff ,  0 )))
														task.ModifySizeConf_AdpRTU( A1 ,  A0 ,  data ,  dev );
													}
												if (GetString.isPoType( dev.DevType ) || GetString.isCuType( dev.DevType )){
													// C and E panels use page A1 4, and the router and E
													// panel use A1 7 or 11 to 30. A0 must be nonzero,
													// and data must be non-empty.
													if (((A1 == 4 && (dev.DevType == DEVICES.PHE_C_PANEL || dev.DevType == DEVICES.PHE_E_PANEL )) || ((A1 == 7 || A1 >= 11 && A1 <= 30 ) && (dev.DevType == DEVICES.PH_E_ROUTER || dev.DevType == DEVICES.PHE_E_PANEL ))) && ((A0 != 0 && data != null )) && (data.Length > 0 ))
														task.ModifySizeConf_Plat( A1 ,  A0 ,  data );
													// Page 34 of the C and E panels is passed on with no
													// check on A0 or data.
													if (A1 == 34 && (dev.DevType == DEVICES.PHE_C_PANEL || dev.DevType == DEVICES.PHE_E_PANEL )){
														task.ModifySizeConf_Plat( A1 ,  A0 ,  data );
														}
													}
												if (dev.DevType == DEVICES.HOCHIKI_LC ){
													if (A1 == 2 && A0 != 0 && data != null && data.Length > 0 ){
														task.ModifySizeConf_LC( A0 ,  data[ 0 ] ,  data[ 3 ] );
														}
													}
												if (dev.DevType == DEVICES.UNITEST_LC ){
													if (A1 == 2 && A0 != 0 && data != null && data.Length > 0 ){
														task.ModifySizeConf_UNITEST_LC( A0 ,  data );
														}
													}
												// The FEM devices handle only page A1 2, A0 1, and
												// reset progress afterwards.
												if (dev.DevType == DEVICES.FEM_FOAM || dev.DevType == DEVICES.FEM_GAS || dev.DevType == DEVICES.FEM_WATER ){
													if (A1 == 2 && A0 == 1 && data != null && data.Length > 0 ){
														task.ModifySizeConf_MAPT( data );
														ModifiProgressBar messProgress1 = new ModifiProgressBar(   task.Command
																												   , task.TimeDo
																												   , task.TimeAll
																												   , GetString.GetTextForProgressLabel( 4  ,  task )
																												   , task.GetDevCount()
																												   , task.CurrentDeviceInList
																												   , dev
                                                                                                                   , task.startTime
                                                                                                                   );
														messProgress1.CurrentAnswer = task.GetOpisCommandNumberInList();
														this.uiContext.Post(parent.ResetProgress ,  messProgress1 );
														}
													}
												}
											}
										}
									break;
							case ZBUS_NOTICES.ERR_CMD :

									break;
							case ZBUS_NOTICES.ERR_ADR :
									break;
							}
						// Only notices other than errors reset the error count and are reported to
						// the task. Error notices were already settled in the error block.
						if (kod != ZBUS_NOTICES.ERR_CMD && kod != ZBUS_NOTICES.ERR_ADR )
						{
							if (task != null ){
								if (kod != ZBUS_NOTICES.ERR_CMD && kod != ZBUS_NOTICES.ERR_ADR )
									dev.CountError = 0;
								task.OpisCommandReceived( kod ,  A0 ,  A1 ,  data );
								PelreVikMain.AddUserLogEntry( string.Format( "MessageProg-> от {3} {4:x}  DevCurrent.StatOwn {0}, DevCurrent.StatProg {1}, DevCurrent.StatDev {2}" ,  dev.StatOwn ,  dev.StatProg ,  dev.StatDev ,  dev.DevType ,  dev.FullAdress ));
								}
							}
						}
					}
				// Reached for a sender found in the tree that is not the task's device, or
				// whenever task is null.
				if (addlog && currDevReceived != null )
				{
					PelreVikMain.AddUserLogEntry( string.Format( "Получили не от  от запрошенного адреса" ));
					switch (kod){
						// Lost link and offline share handling. Only the device's own notice, with
						// A0 and A1 both 0, takes it offline.
						case ZBUS_NOTICES.MF_CONNECTION_LOST :
						case ZBUS_NOTICES.MY_NOTICE_OFFLINE :
								if (A1 == 0 && A0 == 0 ){
									currDevReceived.StatDev = StateDev.OFFLINE;
									PelreVikMain.AddUserLogEntry( string.Format( "Потеря связи с {0} {1} " ,  currDevReceived.FullAdress ,  currDevReceived.DevType ));
									}
								break;
						case ZBUS_NOTICES.EVT_RESET :
								// A reset puts the device back in the wait list with an undefined
								// state and no configuration mode. The task records the change
								// when one exists, and an awaited reset is cleared.
								DeviceInizializeWaitListAdd( currDevReceived.FullAdress ,  task );
								currDevReceived.StatDev = StateDev.NOT_DEFINED;
								currDevReceived.IsConfigMode = false;
								if (task != null ) task.ChangeConfigMode( currDevReceived.FullAdress ,  false );
								PelreVikMain.AddUserLogEntry( string.Format( "Сброс произведен с {0:x} {1} " ,  currDevReceived.FullAdress ,  currDevReceived.DevType ));
								if (currDevReceived.Kod_received == ZBUS_NOTICES.EVT_RESET ){
									currDevReceived.WaitReceivTimer.Stop();
									currDevReceived.Kod_received = ZBUS_NOTICES.UNKNOWN;
									}
								break;
						case ZBUS_NOTICES.EVT_CONFIG_MODE :
								PelreVikMain.AddUserLogEntry( string.Format( "Переход в режим конфигурации {0} {1} " ,  currDevReceived.FullAdress ,  currDevReceived.DevType ));
								// Configuration mode is set on the device only if it was awaited.
								// The task is told in every case where it exists.
								if (currDevReceived.Kod_received == ZBUS_NOTICES.EVT_CONFIG_MODE ){
									currDevReceived.WaitReceivTimer.Stop();
									currDevReceived.Kod_received = ZBUS_NOTICES.UNKNOWN;
									currDevReceived.IsConfigMode = true;
									}
								if (task != null ) task.ChangeConfigMode( currDevReceived.FullAdress ,  true );
								break;
						// A restored link leaves the state undefined rather than online.
						case ZBUS_NOTICES.NORM :
								currDevReceived.StatDev = StateDev.NOT_DEFINED;
								PelreVikMain.AddUserLogEntry( string.Format( "Восстановление связи с {0} {1} " ,  currDevReceived.FullAdress ,  currDevReceived.DevType ));
								break;
						default :
								break;
						}
					// The tree node update carries the notice code as a byte and is posted only
					// when a UI context exists.
					if ((this.uiContext != null)){
						ModifiTreeNod nodMessage = new ModifiTreeNod(  true ,  (byte)kod ,  currDevReceived );
						this.uiContext.Post(parent.ModifiSelectNodeTree ,  nodMessage );
						}

					}
				}
			catch (Exception exc){
				// Any exception is logged and swallowed. State changed before the throw remains,
				// and the command state may stay unset.
				PelreVikMain.AddException( exc );
				}
			}
		}

}

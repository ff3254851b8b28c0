/*
 * Dialog that edits one user loop's notice settings: the caller fills the public properties, the
 * Shown handler copies them into the combo boxes, and OK reads the selections back into the same
 * fields. The loop type flag chooses between two groups of notice lists built in the constructor,
 * fire or informational, and ChangeComboListTypIO rebinds the open-circuit and threshold combos
 * whenever that flag changes. The two check boxes act as one switch: each handler mirrors the
 * other box and, on a real type change, resets the notices to that type's defaults before
 * rebinding. A stored notice that cannot be selected in the bound list falls back to NO_NOTICES.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelreVik
{
    public partial class FEMUserLoopSettingsForm : Form
    {
        #region Свойства
        /// <summary>
        /// These fields back the public properties but are also written by the check-box handlers
        /// and by the fallbacks in ChangeComboListTypIO, so they hold the dialog's working state
        /// while it is open, not only its result.
        /// </summary>
        private ZBUS.NOTICES sl8OpenCircuitEvent; //Извещения при переходе в норму
        private ZBUS.NOTICES sl8Threshold1Event; //Извещения при пороге 1
        private ZBUS.NOTICES sl8Threshold2Event; //Извещения при пороге 2
        private ZBUS.NOTICES sl8ShortCircuitEvent; //Извещения при КЗ

        /// <summary>
        /// Set these before the form is shown, since the Shown handler reads them to pick the first
        /// selections; after Cancel they still hold whatever the check-box handlers or fallbacks
        /// last wrote.
        /// </summary>
        public ZBUS.NOTICES SL8OpenCircuitEvent
        {
            get { return sl8OpenCircuitEvent; }
            set { sl8OpenCircuitEvent = value; }
        }
        public ZBUS.NOTICES SL8Threshold1Event
        {
            get { return sl8Threshold1Event; }
            set { sl8Threshold1Event = value; }
        }
        public ZBUS.NOTICES SL8Threshold2Event
        {
            get { return sl8Threshold2Event; }
            set { sl8Threshold2Event = value; }
        }
        public ZBUS.NOTICES SL8ShortCircuitEvent
        {
            get { return sl8ShortCircuitEvent; }
            set { sl8ShortCircuitEvent = value; }
        }

        /// <summary>
        /// Chooses which lists ChangeComboListTypIO binds: true binds the lists ending in F, false
        /// those ending in I.
        /// </summary>
        private bool sl8_typ;//0-инф 1-пожарный

        public bool SL8_typ
        {
            get { return sl8_typ; }
            set { sl8_typ = value; }
        }
        #endregion

        #region Источники данных
        List<NORMEventableNoticeItemMaptSh8> OpenCircuitNoticeSourceF = null;
        List<FireEventableNoticeItemMaptSh8> Threshold1NoticeSourceF = null;
        List<FireEventableNoticeItemMaptSh8> Threshold2NoticeSourceF = null;

        List<NORMEventableNoticeItemMaptSh8> OpenCircuitNoticeSourceI = null;
        List<InfEventableNoticeItemMaptSh8> Threshold1NoticeSourceI = null;
        List<InfEventableNoticeItemMaptSh8> Threshold2NoticeSourceI = null;
        List<FireEventableNoticeItemIn> ShortCircuitNoticeSource = null;
        #endregion

        public FEMUserLoopSettingsForm()
        {
            InitializeComponent();

            checkBox1.Enabled = true;
            checkBox2.Enabled = true;
            
            #region Инициализация таблицы тревожных извещений
            // All lists are filled once here and reused on every rebind, so switching type back
            // and forth does not rebuild them.
            OpenCircuitNoticeSourceF  = new List<NORMEventableNoticeItemMaptSh8>();
            OpenCircuitNoticeSourceI = new List<NORMEventableNoticeItemMaptSh8>();
            Threshold1NoticeSourceF = new List<FireEventableNoticeItemMaptSh8>();
            Threshold2NoticeSourceF = new List<FireEventableNoticeItemMaptSh8>();
            Threshold1NoticeSourceI = new List<InfEventableNoticeItemMaptSh8>();
            Threshold2NoticeSourceI = new List<InfEventableNoticeItemMaptSh8>();
            ShortCircuitNoticeSource = new List<FireEventableNoticeItemIn>();

            //003 - извещения
            Array tmpInputsAlarm003 = Enum.GetValues(typeof(ZBUS.FIRE_EVENTABLE_NOTICES_IN));
            // Every value of the IN enum becomes a short-circuit choice, in the order
            // Enum.GetValues returns them, which is by numeric value.
            for (int i = 0; i < tmpInputsAlarm003.Length; i++)
                ShortCircuitNoticeSource.Add(new FireEventableNoticeItemIn((ZBUS.FIRE_EVENTABLE_NOTICES_IN)tmpInputsAlarm003.GetValue(i)));
            //008 - извещения
            Array tmpInputsAlarm008 = Enum.GetValues(typeof(ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8));
            // The informational open-circuit list is a fixed set of nine values, NO_NOTICES first,
            // rather than the whole enum.
            OpenCircuitNoticeSourceI.Add(new NORMEventableNoticeItemMaptSh8(ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES));
            OpenCircuitNoticeSourceI.Add(new NORMEventableNoticeItemMaptSh8(ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.EVENT_INPUT_INACTIVE));
            OpenCircuitNoticeSourceI.Add(new NORMEventableNoticeItemMaptSh8(ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.EVENT_OUTPUT_INACTIVE));
            OpenCircuitNoticeSourceI.Add(new NORMEventableNoticeItemMaptSh8(ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.EVENT_VALVE_CLOSED));
            OpenCircuitNoticeSourceI.Add(new NORMEventableNoticeItemMaptSh8(ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.EVENT_VALVE_OPENED));
            OpenCircuitNoticeSourceI.Add(new NORMEventableNoticeItemMaptSh8(ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.EVENT_TO_CLOSED));
            OpenCircuitNoticeSourceI.Add(new NORMEventableNoticeItemMaptSh8(ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.EVENT_TO_OPENED));
            OpenCircuitNoticeSourceI.Add(new NORMEventableNoticeItemMaptSh8(ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.EVENT_MAINS_POWER_RESTORE));
            OpenCircuitNoticeSourceI.Add(new NORMEventableNoticeItemMaptSh8(ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.EVENT_RESERVE_POWER_RESTORE));

            // In fire mode the open-circuit list holds NO_NOTICES alone, so that combo offers no
            // other choice and the fire check-box handler stores NO_NOTICES to match it.
            OpenCircuitNoticeSourceF.Add(new NORMEventableNoticeItemMaptSh8(ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES));
            //008
            Array tmpInputsAlarmF008 = Enum.GetValues(typeof(ZBUS.FIRE_EVENTABLE_NOTICES_MaptSh8));
            // Both fire threshold lists get every value of the fire enum; they are separate lists
            // because two combos bound to the same list share one binding position and would move
            // their selections together.
            for (int i = 0; i < tmpInputsAlarmF008.Length; i++)
            {
                Threshold1NoticeSourceF.Add(new FireEventableNoticeItemMaptSh8((ZBUS.FIRE_EVENTABLE_NOTICES_MaptSh8)tmpInputsAlarmF008.GetValue(i)));
                Threshold2NoticeSourceF.Add(new FireEventableNoticeItemMaptSh8((ZBUS.FIRE_EVENTABLE_NOTICES_MaptSh8)tmpInputsAlarmF008.GetValue(i)));
            }

            Array tmpInputsAlarmI008 = Enum.GetValues(typeof(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8));
            // Takes informational values in numeric order, skipping EVENT_VALVE_CLOSED, and stops
            // right after EVENT_EQUIPMENT_CONFIRM is added; later values are left out apart from
            // the six appended below.
            for (int i = 0; i < tmpInputsAlarmI008.Length; i++)
            {
                if (((ZBUS.INF_EVENTABLE_NOTICES_MaptSh8)tmpInputsAlarmI008.GetValue(i)) != ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_VALVE_CLOSED)
                {
                    Threshold1NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8((ZBUS.INF_EVENTABLE_NOTICES_MaptSh8)tmpInputsAlarmI008.GetValue(i)));
                    Threshold2NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8((ZBUS.INF_EVENTABLE_NOTICES_MaptSh8)tmpInputsAlarmI008.GetValue(i)));
                }
                if (((ZBUS.INF_EVENTABLE_NOTICES_MaptSh8)tmpInputsAlarmI008.GetValue(i)) == ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_EQUIPMENT_CONFIRM)
                    break;

            }
            // EVENT_VALVE_CLOSED is appended here after the loop skipped it, so it appears once in
            // each list; the order of these additions does not matter for display because
            // ChangeComboListTypIO sorts by Text before binding.
            Threshold1NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_VALVE_CLOSED));
            Threshold1NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_VALVE_NOT_CLOSED));
            Threshold1NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_VALVE_OPENED));
            Threshold1NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_EXTINGUISH_DONE));
            Threshold1NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_EXTINGUISH_FAIL));
            Threshold1NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_START_COMMAND));

            Threshold2NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_VALVE_CLOSED));
            Threshold2NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_VALVE_NOT_CLOSED));
            Threshold2NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_VALVE_OPENED));
            Threshold2NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_EXTINGUISH_DONE));
            Threshold2NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_EXTINGUISH_FAIL));
            Threshold2NoticeSourceI.Add(new InfEventableNoticeItemMaptSh8(ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.EVENT_START_COMMAND));
            #endregion


            OpenCircuitComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
            Threshold1ComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
            Threshold2ComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
            ShortCircuitComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);

            PelreVikMain.AddUserLogEntry("FEMUserLoopSettingsForm: создание");          
        }

        /// <summary>
        /// Reads every combo's SelectedValue back into the fields, the hidden short-circuit one
        /// included, then sets DialogResult to OK, which closes a form opened with ShowDialog. The
        /// unboxing casts need each combo to have a selection; the null fallbacks in
        /// ChangeComboListTypIO give the three visible combos one whenever NO_NOTICES is in their
        /// list.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            sl8OpenCircuitEvent = (ZBUS.NOTICES)OpenCircuitComboBox.SelectedValue;
            sl8Threshold1Event = (ZBUS.NOTICES)Threshold1ComboBox.SelectedValue;
            sl8Threshold2Event = (ZBUS.NOTICES)Threshold2ComboBox.SelectedValue;
            sl8ShortCircuitEvent = (ZBUS.NOTICES)ShortCircuitComboBox.SelectedValue;

            this.DialogResult = DialogResult.OK;

            PelreVikMain.AddUserLogEntry("FEMUserLoopSettingsForm: данные сохранены");
        }

        private void FEMUserLoopSettingsForm_Shown(object sender, EventArgs e)
        {
            // Whatever the caller passed in, the short-circuit notice starts as NO_NOTICES; its
            // combo and label are hidden and disabled, so the user cannot change it before OK
            // reads it back.
            if (sl8ShortCircuitEvent != ZBUS.NOTICES.NO_NOTICES)
                sl8ShortCircuitEvent = ZBUS.NOTICES.NO_NOTICES;

            #region Привязка таблицы тревожных извещений
            // The value members are set before UpdateData binds the lists, so SelectedValue
            // matches and returns each item's Notice property rather than the item object.
            OpenCircuitComboBox.DisplayMember = "Text";
            OpenCircuitComboBox.ValueMember = "Notice";
            Threshold1ComboBox.DisplayMember = "Text";
            Threshold1ComboBox.ValueMember = "Notice";
            Threshold2ComboBox.DisplayMember = "Text";
            Threshold2ComboBox.ValueMember = "Notice";
            ShortCircuitComboBox.DataSource = ShortCircuitNoticeSource;
            ShortCircuitComboBox.DisplayMember = "Text";
            ShortCircuitComboBox.ValueMember = "Notice";
            #endregion

            // Setting the boxes here fires their CheckedChanged handlers, but sl8_typ already
            // matches the box being checked, so the handlers only mirror the other box and leave
            // the loaded notices alone; UpdateData then binds using those values. Example: with
            // sl8_typ false, checking checkBox2 sets checkBox1 to false, the test sl8_typ == true
            // fails, and nothing is reset.
            if (sl8_typ==true)
            {
                checkBox1.Checked = true;
                checkBox2.Checked = false;
            }
            else
            { 
                checkBox1.Checked = false;
                checkBox2.Checked = true;
            }
            UpdateData();
        }
          
        /// <summary>
        /// checkBox1 selects fire mode. Writing checkBox2 runs its handler, which writes checkBox1
        /// back to the value it already has, so the chain stops after one round. Only a real switch
        /// from informational to fire resets the notices: thresholds become FIRE_1 and FIRE_2, open
        /// circuit becomes NO_NOTICES, and the combos are rebound. Unchecking this box checks
        /// checkBox2, so the switch back to informational happens in that handler.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                checkBox2.Checked = !checkBox1.Checked;
                if ((sl8_typ == false) && (checkBox1.Checked == true))
                {
                    sl8_typ = true;
                    sl8Threshold1Event = ZBUS.NOTICES.FIRE_1;
                    sl8Threshold2Event = ZBUS.NOTICES.FIRE_2;
                    sl8OpenCircuitEvent = ZBUS.NOTICES.NO_NOTICES;
                    ChangeComboListTypIO();
                }

            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Mirror of checkBox1_CheckedChanged for informational mode, where a real switch from fire
        /// clears all three notices to NO_NOTICES before rebinding. Example: in fire mode the user
        /// clicks checkBox2, this handler sets checkBox1 to false, checkBox1's handler writes
        /// checkBox2 true again without a further event, and then sl8_typ becomes false here.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                checkBox1.Checked = !checkBox2.Checked;
                if ((sl8_typ == true) && (checkBox2.Checked == true))
                {
                    sl8_typ = false;
                    sl8Threshold1Event = ZBUS.NOTICES.NO_NOTICES;
                    sl8Threshold2Event = ZBUS.NOTICES.NO_NOTICES;
                    sl8OpenCircuitEvent = ZBUS.NOTICES.NO_NOTICES;
                    ChangeComboListTypIO();
                }            
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }

        }

        /// <summary>
        /// Binds the open-circuit and both threshold combos to the lists for the current sl8_typ,
        /// then tries to select the stored notices. Each NOTICES value is cast to the list's own
        /// enum type; the cast keeps the number, so a match relies on both enums using the same
        /// number for the same notice. When an assignment throws or matches no item, the combo is
        /// set to NO_NOTICES and the field is cleared to match.
        /// </summary>
        private void ChangeComboListTypIO()
        {
            try
            {
                if (sl8_typ == true)
                {
                    OpenCircuitComboBox.DataSource = OpenCircuitNoticeSourceF;

                    // Ordinal comparison orders the texts by character code, not by culture; the
                    // sort runs before the list becomes the DataSource, so the combo shows the
                    // sorted order.
                    Threshold1NoticeSourceF.Sort(delegate(FireEventableNoticeItemMaptSh8 x1, FireEventableNoticeItemMaptSh8 x2) { return String.CompareOrdinal(x1.Text, x2.Text); });
                    Threshold1ComboBox.DataSource = Threshold1NoticeSourceF;

                    Threshold2NoticeSourceF.Sort(delegate(FireEventableNoticeItemMaptSh8 x1, FireEventableNoticeItemMaptSh8 x2) { return String.CompareOrdinal(x1.Text, x2.Text); });
                    Threshold2ComboBox.DataSource = Threshold2NoticeSourceF;

                    try
                    {
                        OpenCircuitComboBox.SelectedValue = (ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8)sl8OpenCircuitEvent;
                    }
                    catch
                    {
                        OpenCircuitComboBox.SelectedValue = ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8OpenCircuitEvent = ZBUS.NOTICES.NO_NOTICES;
                    }
                    
                    try
                    {
                        Threshold1ComboBox.SelectedValue = (ZBUS.FIRE_EVENTABLE_NOTICES_MaptSh8)sl8Threshold1Event;
                    }
                    catch
                    {
                        Threshold1ComboBox.SelectedValue = ZBUS.FIRE_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8Threshold1Event = ZBUS.NOTICES.NO_NOTICES;
                    }
                    
                    try
                    {
                        Threshold2ComboBox.SelectedValue = (ZBUS.FIRE_EVENTABLE_NOTICES_MaptSh8)sl8Threshold2Event;
                    }
                    catch
                    {
                        Threshold2ComboBox.SelectedValue = ZBUS.FIRE_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8Threshold2Event = ZBUS.NOTICES.NO_NOTICES;
                    }

                    // These run after all three attempts and cover the case where an assignment
                    // did not throw but matched no item, leaving SelectedValue null.
                    if (Threshold1ComboBox.SelectedValue == null)
                    {                    
                        Threshold1ComboBox.SelectedValue = ZBUS.FIRE_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8Threshold1Event = ZBUS.NOTICES.NO_NOTICES;
                    }
                                        
                    if (Threshold2ComboBox.SelectedValue == null)
                    {
                        Threshold2ComboBox.SelectedValue = ZBUS.FIRE_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8Threshold2Event = ZBUS.NOTICES.NO_NOTICES;
                    }

                    if (OpenCircuitComboBox.SelectedValue == null)
                    {
                        OpenCircuitComboBox.SelectedValue = ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8OpenCircuitEvent = ZBUS.NOTICES.NO_NOTICES;
                    }
                }
                else
                {
                    OpenCircuitComboBox.DataSource = OpenCircuitNoticeSourceI;

                    Threshold1NoticeSourceI.Sort(delegate(InfEventableNoticeItemMaptSh8 x1, InfEventableNoticeItemMaptSh8 x2) { return String.CompareOrdinal(x1.Text, x2.Text); });
                    Threshold1ComboBox.DataSource = Threshold1NoticeSourceI;

                    Threshold2NoticeSourceI.Sort(delegate(InfEventableNoticeItemMaptSh8 x1, InfEventableNoticeItemMaptSh8 x2) { return String.CompareOrdinal(x1.Text, x2.Text); });
                    Threshold2ComboBox.DataSource = Threshold2NoticeSourceI;
                    try
                    {
                        OpenCircuitComboBox.SelectedValue = (ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8)sl8OpenCircuitEvent;
                    }
                    catch
                    {
                        OpenCircuitComboBox.SelectedValue = ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8OpenCircuitEvent = ZBUS.NOTICES.NO_NOTICES;
                    }

                    try
                    {
                        Threshold1ComboBox.SelectedValue = (ZBUS.INF_EVENTABLE_NOTICES_MaptSh8)sl8Threshold1Event;
                    }
                    catch
                    {
                        Threshold1ComboBox.SelectedValue = ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8Threshold1Event = ZBUS.NOTICES.NO_NOTICES;
                    }

                    try
                    {
                        Threshold2ComboBox.SelectedValue = (ZBUS.INF_EVENTABLE_NOTICES_MaptSh8)sl8Threshold2Event;
                    }
                    catch
                    {
                        Threshold2ComboBox.SelectedValue = ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8Threshold2Event = ZBUS.NOTICES.NO_NOTICES;
                    }

                    if (Threshold1ComboBox.SelectedValue == null)
                    {
                        Threshold1ComboBox.SelectedValue = ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8Threshold1Event = ZBUS.NOTICES.NO_NOTICES;
                    }

                    if (Threshold2ComboBox.SelectedValue == null)
                    {
                        Threshold2ComboBox.SelectedValue = ZBUS.INF_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8Threshold2Event = ZBUS.NOTICES.NO_NOTICES;
                    }

                    if (OpenCircuitComboBox.SelectedValue == null)
                    {
                        OpenCircuitComboBox.SelectedValue = ZBUS.NORM_EVENTABLE_NOTICES_MaptSh8.NO_NOTICES;
                        sl8OpenCircuitEvent = ZBUS.NOTICES.NO_NOTICES;
                    }
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Called from the Shown handler after the display and value members are set: rebinds the
        /// type-dependent combos, then selects the short-circuit notice in its own list, which does
        /// not depend on sl8_typ.
        /// </summary>
        public void UpdateData()
        {
            ChangeComboListTypIO();
            ShortCircuitComboBox.SelectedValue = (ZBUS.FIRE_EVENTABLE_NOTICES_IN)sl8ShortCircuitEvent;
        }
    }
}

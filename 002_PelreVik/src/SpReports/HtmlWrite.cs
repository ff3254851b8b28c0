using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using PelreVik;

namespace SpReports
{
    /// <summary>
    /// Класс, описывающий формирование документа HTML и его вывод любой установленной в системе программой.
    /// Основан на средствах Microsoft.NET Framework.
    /// </summary>
    public class HtmlWrite
    {
        /// <summary>
        /// The file that StartDocument creates and all later writes go to.
        /// </summary>
        private string FileName;
        /// <summary>
        /// Stays null until StartDocument succeeds. Every write method uses it without a check, so
        /// calling one before a successful StartDocument, or after EndDocument, throws.
        /// </summary>
        private StreamWriter sr = null;
        
        /// <summary>
        /// Конструктор нового документа HTML
        /// </summary>
        /// <param name="flnm">Имя файла для записи</param>
        public HtmlWrite(string flnm)
        {
            FileName = flnm;
        }

        /// <summary>
        /// Запись заголовка
        /// </summary>
        /// <param name="title">Заголовок</param>
        /// <returns>true- в случае удачного завершения</returns>
        public bool StartDocument(string title)
        {
            try
            {
                // The old report is removed, so every call starts a fresh document rather than
                // appending to it.
                if (File.Exists(FileName)) File.Delete(FileName);
                sr = File.CreateText(FileName);
                sr.WriteLine("<HTML>");
                sr.WriteLine("<HEAD>");
                // The title is inserted as is, so any markup in it becomes part of the head.
                sr.WriteLine("<TITLE>" + title + "</TITLE>");
                sr.WriteLine("<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=UTF-8\" xml:lang=\"ru\" >");
                sr.WriteLine("</HEAD>");
                sr.WriteLine("<BODY>");
            }
            catch (Exception ex)
            {
                // A failure is logged and reported as false. sr may then still be null, so the
                // caller must not go on writing.
                PelreVikMain.AddException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Начало формирования таблицы
        /// </summary>
        /// <param name="caption">Заголовок таблицы</param>
        /// <param name="fcolor">Цвет фона</param>
        /// <param name="font">Шрифт</param>
        public void StartTable(string caption, string fcolor, string font)
        {
            // fcolor and font are placed straight into the inline CSS, e.g. "#EEEEEE" and "Arial".
            sr.WriteLine(string.Format("<table border width=\"100%\" CELLSPACING=0 CELLSPADDING=1 style=\"background-color: {0} ; font-family: {1};\" xml:lang=\"ru\" >", fcolor, font));
            sr.WriteLine("<CAPTION>" + caption + "</CAPTION>");
        }

        /// <summary>
        /// Начало формирования таблицы
        /// </summary>
        /// <param name="caption">Заголовок таблицы</param>
        /// <param name="fcolor">Цвет фона</param>
        public void StartTable(string caption, string fcolor)
        {
            sr.WriteLine(string.Format("<table border width=\"100%\" CELLSPACING=0 CELLSPADDING=1 style=\"background-color: {0}\" >", fcolor));
            sr.WriteLine("<CAPTION>" + caption + "</CAPTION>");
        }
        /// <summary>
        /// Начало формирования таблицы
        /// </summary>
        /// <param name="caption">Заголовок таблицы</param>
        public void StartTable(string caption)
        {
            sr.WriteLine(string.Format("<table border width=\"100%\" CELLSPACING=0 CELLSPADDING=1 >"));
            sr.WriteLine("<CAPTION>" + caption + "</CAPTION>");
        }

        /// <summary>
        /// Завершение формирования таблицы
        /// </summary>
        public void EndTable()
        {
            sr.WriteLine("</TABLE>");
        }

        /// <summary>
        /// Начало формирования строки таблицы
        /// </summary>
        public void StartRow()
        {
            sr.WriteLine("<TR>");
        }

        /// <summary>
        /// Завершение формирования строки таблицы
        /// </summary>
        public void EndRow()
        {
            sr.WriteLine("</TR>");
        }

        /// <summary>
        /// Записать в строку таблицы 4 колонки с текстом, выровненным по левому краю
        /// </summary>
        /// <param name="str1">1 колонка</param>
        /// <param name="str2">2 колонка</param>
        /// <param name="str3">3 колонка</param>
        /// <param name="str4">4 колонка</param>
        public void WriteRow4c(string str1, string str2, string str3, string str4)
        {
            StartRow();
            WriteCell(str1, HorizontalAlignment.Left);
            WriteCell(str2, HorizontalAlignment.Left);
            WriteCell(str3, HorizontalAlignment.Left);
            WriteCell(str4, HorizontalAlignment.Left);
            EndRow();
        }

        /// <summary>
        /// Записать в строку таблицы 4 колонки, те 1-я колонка с текстом, выровненным по правому краю,
        /// остальные по левому
        /// </summary>
        /// <param name="str1">1-я колонка</param>
        /// <param name="str2">2-я колонка</param>
        /// <param name="str3">3-я колонка</param>
        /// <param name="str4">4-я колонка</param>
        public void WriteRow4gr(string str1, string str2, string str3, string str4)
        {
            StartRow();
            WriteCell(str1, HorizontalAlignment.Right);
            WriteCell(str2, HorizontalAlignment.Left);
            WriteCell(str3, HorizontalAlignment.Left);
            WriteCell(str4, HorizontalAlignment.Left);
            EndRow();
        }

        /// <summary>
        /// Записать в строку таблицы 5 колонок, где 1-я колонка с текстом, выровненным по правому краю,
        /// остальные выровнены по левому краю
        /// </summary>
        /// <param name="str1">1 колонка</param>
        /// <param name="str2">2 колонка</param>
        /// <param name="str3">3 колонка</param>
        /// <param name="str4">4 колонка</param>
        /// <param name="str5">5 колонка</param>
        public void WriteRow5z(string str1, string str2, string str3, string str4, string str5)
        {
            StartRow();
            WriteCell(str1, HorizontalAlignment.Right);
            WriteCell(str2, HorizontalAlignment.Left);
            WriteCell(str3, HorizontalAlignment.Left);
            WriteCell(str4, HorizontalAlignment.Left);
            WriteCell(str5, HorizontalAlignment.Left);
            EndRow();
        }

        /// <summary>
        /// Записать в строку таблицы 6 колонок с текстом, выровненным по левому краю
        /// </summary>
        /// <param name="str1">1 колонка</param>
        /// <param name="str2">2 колонка</param>
        /// <param name="str3">3 колонка</param>
        /// <param name="str4">4 колонка</param>
        /// <param name="str5">5 колонка</param>
        /// <param name="str6">6 колонка</param>
        public void WriteRow6(string str1, string str2, string str3, string str4, string str5, string str6)
        {
            StartRow();
            WriteCell(str1, HorizontalAlignment.Left);
            WriteCell(str2, HorizontalAlignment.Left);
            WriteCell(str3, HorizontalAlignment.Left);
            WriteCell(str4, HorizontalAlignment.Left);
            WriteCell(str5, HorizontalAlignment.Left);
            WriteCell(str6, HorizontalAlignment.Left);
            EndRow();
        }

        /// <summary>
        /// Записать в строку таблицы 7 колонок
        /// </summary>
        /// <param name="str1">1 колонка</param>
        /// <param name="str2">2 колонка</param>
        /// <param name="str3">3 колонка</param>
        /// <param name="str4">4 колонки</param>
        /// <param name="str5">5 колонки</param>
        /// <param name="str6">6 колонки</param>
        /// <param name="str7">7 колонки</param>
        public void WriteRow7(string str1, string str2, string str3, string str4, string str5, string str6, string str7)
        {
            // This overload uses WriteCell(string), so unlike the other row helpers these cells
            // are centred.
            StartRow();
            WriteCell(str1);
            WriteCell(str2);
            WriteCell(str3);
            WriteCell(str4);
            WriteCell(str5);
            WriteCell(str6);
            WriteCell(str7);
            EndRow();
        }

        /// <summary>
        /// Записать в строку таблицы 10 колонок
        /// </summary>
        public void WriteRow10(string str1, string str2, string str3, string str4, string str5, string str6, string str7, string str8, string str9, string str10)
        {
            StartRow();
            WriteCell(str1, HorizontalAlignment.Left);
            WriteCell(str2, HorizontalAlignment.Left);
            WriteCell(str3, HorizontalAlignment.Left);
            WriteCell(str4, HorizontalAlignment.Left);
            WriteCell(str5, HorizontalAlignment.Left);
            WriteCell(str6, HorizontalAlignment.Left);
            WriteCell(str7, HorizontalAlignment.Left);
            WriteCell(str8, HorizontalAlignment.Left);
            WriteCell(str9, HorizontalAlignment.Left);
            WriteCell(str10, HorizontalAlignment.Left);
            EndRow();
        }

        /// <summary>
        /// Записать произвольное количество колонок с текстом, выровненным по левому краю
        /// </summary>
        /// <param name="strs">Строки для записи с колонки в строке</param>
        public void WriteRow(params string[] strs)
        {
            StartRow();
            foreach (string s in strs)
                WriteCell(s, HorizontalAlignment.Left);
            EndRow();
        }

        /// <summary>
        /// Добавление ячейки
        /// </summary>
        /// <param name="val">Значение</param>
        public void WriteCell(string val)
        {
            sr.WriteLine("<TD DIR=LTR ALIGN=CENTER>" + val + "</TD>");
        }

        /// <summary>
        /// Запись ячейки с указанием 
        /// ее способа выравнивания
        /// </summary>
        /// <param name="val">Значение</param>
        /// <param name="align">Метод выравнивания</param>
        public void WriteCell(string val, HorizontalAlignment align)
        {
            // Same as an ordinary data cell with no spanning.
            this.WriteCell(val, align, false);
        }
        /// <summary>
        /// Запись ячейки с уточнением выделения в заголовок
        /// </summary>
        /// <param name="val">Значение</param>
        /// <param name="align">Метод выравнивания</param>
        /// <param name="ishedercol">Выделять ячейку как заголовочную</param>
        public void WriteCell(string val, HorizontalAlignment align, bool ishedercol)
        {
            this.WriteCell(val, align, ishedercol, 1, 1);
        }
        /// <summary>
        /// Запись ячейки с уточнением выделения в заголовок и расширением строк и колонок
        /// </summary>
        /// <param name="val">Значение</param>
        /// <param name="align">Метод выравнивания</param>
        /// <param name="ishedercol">Выделять ячейку как заголовочную</param>
        /// <param name="rowspan">Количество строк, которые занимает данная ячейка</param>
        /// <param name="colspan">Количество столбцов, которые занимает данная ячейка</param>
        public void WriteCell(string val, HorizontalAlignment align, bool ishedercol, int rowspan, int colspan)
        {
            // HorizontalAlignment has only Left, Right and Center, so every value gets one of the
            // three words.
            string _align = "";
            switch (align)
            {
                case HorizontalAlignment.Center:
                    _align += "center";
                    break;
                case HorizontalAlignment.Left:
                    _align += "left";
                    break;
                case HorizontalAlignment.Right:
                    _align += "right";
                    break;

            }
            if (!ishedercol)
            {
                // Plain tags are used only for a 1x1 cell. Otherwise rowspan and colspan are
                // written, e.g. rowspan="2" and colspan="3".
                if (colspan == 1 && rowspan == 1)
                    sr.WriteLine("<TD DIR=LTR ALIGN=" + _align + ">" + val + "</TD>");
                else
                    sr.WriteLine(string.Format("<TD DIR=LTR ALIGN={0} rowspan=\"{1}\"colspan= \"{2}\">{3}</TD>", _align, rowspan, colspan, val));
            
            }
            else
            {
                // A spanned header cell is written as a bold TD rather than TH.
                if (colspan == 1 && rowspan == 1)
                    sr.WriteLine("<TH DIR=LTR ALIGN=" + _align + "><B>" + val + "</B></TH>");
                else
                    sr.WriteLine(string.Format("<TD DIR=LTR ALIGN={0} rowspan=\"{1}\"colspan= \"{2}\"><B>{3}</B></TD>", _align, rowspan, colspan, val));
            }
        }
        /// <summary>
        /// Запись текста абзаца
        /// </summary>
        /// <param name="val">текст</param>
        public void WriteText(string val)
        {
            sr.WriteLine("<P>" + val + "</P>");
        }

        /// <summary>
        /// Запись текста абзаца с указанием его выравнивания
        /// </summary>
        /// <param name="val">текст</param>
        /// <param name="align">выравнивание</param>
        public void WriteText(string val, HorizontalAlignment align)
        {
            // Builds, e.g., <P align=right>text</P> for Right.
            string str = "<P align=";
            switch (align)
            {
                case HorizontalAlignment.Center:
                    str += "center";
                    break;
                case HorizontalAlignment.Left:
                    str += "left";
                    break;
                case HorizontalAlignment.Right:
                    str += "right";
                    break;
            }
            str = str + ">" + val + "</P>";
            sr.WriteLine(str);
        }
        /// <summary>
        /// Запись заголовка документа
        /// </summary>
        /// <param name="val">текст заголовка</param>
        /// <param name="align">выравнивание заголова</param>
        /// <param name="dimension">тип заголовка (dimension =< 6</param>
        public void WriteHeader(string val, HorizontalAlignment align, short dimension)
        {
            // The tag comes from dimension, e.g. 2 gives h2. HTML defines only h1 to h6, which is
            // why the parameter note says dimension =< 6.
            string tag = "h" + dimension.ToString();
            string str = "<" + tag + " align=";
            switch (align)
            {
                case HorizontalAlignment.Center:
                    str += "center";
                    break;
                case HorizontalAlignment.Left:
                    str += "left";
                    break;
                case HorizontalAlignment.Right:
                    str += "right";
                    break;
            }
            str = str + ">" + val + "</" + tag + ">";
            sr.WriteLine(str);
        }

        
        
        
        /// <summary>
        /// Начало формирования таблицы
        /// </summary>
        /// <param name="caption">текст заголовка</param>
        /// <param name="align">выравнивание заголова</param>
        /// <param name="dimension">тип заголовка (dimension =< 6</param>
        public  void StartTable(string caption, HorizontalAlignment align, int dimension)
        {
            // This StartTable variant puts the caption inside a heading tag built like
            // WriteHeader, e.g. <CAPTION><h3 align=center>...</h3></CAPTION>.
            sr.WriteLine("<table border width=\"100%\"  CELLSPACING=0 CELLSPADDING=1 >");
            string tag = "h" + dimension.ToString();
            string str = "<CAPTION><"+ tag + " align=";
            switch (align)
            {
                case HorizontalAlignment.Center:
                    str += "center";
                    break;
                case HorizontalAlignment.Left:
                    str += "left";
                    break;
                case HorizontalAlignment.Right:
                    str += "right";
                    break;
            }
            str = str + ">" + caption + "</" + tag + "></CAPTION>";
            sr.WriteLine(str);
        }

        /// <summary>
        /// Завершение формирования документа
        /// </summary>
        public bool EndDocument()
        {
            sr.WriteLine("</BODY>");
            sr.WriteLine("</HTML>");
            // Closing flushes the buffered text. Without it the file could be left incomplete on
            // disk.
            sr.Close();
            return true;
        }

        /// <summary>
        /// Вывод документа
        /// </summary>
        /// <param name="flnm">имя файла</param>
        public bool OutDocument(string flnm)
        {
            try
            {
                // Process.Start with a file path uses the shell, so a missing file association
                // ends up in the catch below.
                Process.Start(flnm);
                return true;
            }
            catch
            {
                MessageBox.Show("Не установлена  программа для вывода, выбранная в настройках", "Ошибка");
            }
            return false;

        }
    }
}

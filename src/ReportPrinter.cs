/*
 * Lays out and prints a report using fonts, a PrintDocument, paging counters and parameter lists,
 * and hands each method body to ResourceHost.GetEngine().Execute with its own key string. The
 * constructor first fills the fields through InitializeFields and only then calls PrintSetup.
 * Methods that take ref parameters put the value into the argument array, run the engine, then
 * copy that slot back in a finally block. This way, changes the engine makes to a boxed int or
 * struct reach the caller even when Execute throws. The eleven DrawSection methods differ only in
 * their key and share one helper.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Collections.Generic;
using System.IO;

internal sealed class ReportPrinter
{
    /// <summary>
    /// Readonly fields can be assigned only in the constructor, which is why they are filled
    /// through ref arguments there.
    /// </summary>
    private readonly Font printFont;
    private readonly Font titlefont;
    private readonly Font subTitleFont;
    private StringFormat format;
    private PrintDocument pd;
    private int c;
    private bool enter;
    private int titleTop;
    private int lines;
    private String page;

    private ArrayList dparam;
    private ArrayList sparam;

    private List<string> sortedDic;

    public ReportPrinter()
    {
        // Passing readonly fields by ref is legal only inside a constructor, so this call cannot
        // be moved to another method. It must run before PrintSetup, which receives the already
        // filled instance.
        InitializeFields(ref printFont, ref titlefont, ref subTitleFont, ref pd, ref page, ref dparam, ref sparam, ref sortedDic);
        PrintSetup();
    }

    private void Prepare()
    {
        object[] args = new object[] { this };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "/LB30gtgiE", args);
    }

    public void SaveState()
    {
        object[] args = new object[] { this };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "q&nJMgtgiE", args);
    }

    public void RestoreState()
    {
        object[] args = new object[] { this };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "EZj/pgtgiE", args);
    }

    /// <summary>
    /// The signature matches PrintDocument.BeginPrint, and the sender and event args go to the
    /// engine after the printer itself.
    /// </summary>
    private void OnBeginPrint(object sender, PrintEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "%c#mtgtgiE", args);
    }

    /// <summary>
    /// The signature matches PrintDocument.PrintPage, with the same argument order as OnBeginPrint.
    /// </summary>
    private void OnPrintPage(object sender, PrintPageEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "pXn<ZgtgiE", args);
    }

    private void ResizeRect(ref Rectangle rect, int left, int top, int right, int bottom)
    {
        // Rectangle is a struct, so args[1] holds a boxed copy that the engine may replace. The
        // caller sees that replacement only through the copy-back below.
        object[] args = new object[] { this, rect, left, top, right, bottom };
        MethodInterpreter engine = ResourceHost.GetEngine();
        Stream stream = ResourceHost.GetResourceStream();
        try
        {
            engine.Execute(stream, ",LkQ,gtgiE", args);
        }
        finally
        {
            // Runs even if Execute throws. For example, if the engine stored new Rectangle(10, 10,
            // 80, 40) in args[1], the caller's rect becomes that rectangle.
            rect = (Rectangle)args[1];
        }
    }

    private void DrawText(ref RectangleF rect, string text, Font font, int left, int top, int right, int bottom, PrintPageEventArgs e)
    {
        object[] args = new object[] { this, rect, text, font, left, top, right, bottom, e };
        MethodInterpreter engine = ResourceHost.GetEngine();
        Stream stream = ResourceHost.GetResourceStream();
        try
        {
            engine.Execute(stream, "Q.FdKgtgiE", args);
        }
        finally
        {
            // Same copy-back as ResizeRect, but for a RectangleF stored in slot 1.
            rect = (RectangleF)args[1];
        }
    }

    private void RightAlignText(PrintPageEventArgs e)
    {
        object[] args = new object[] { this, e };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "da6h-gtgiE", args);
    }

    private void LeftAlignParamHeader(PrintPageEventArgs e)
    {
        object[] args = new object[] { this, e };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "e&^A&gtgiE", args);
    }

    private void LeftAlignText(PrintPageEventArgs e)
    {
        object[] args = new object[] { this, e };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "$Hh2^gtgiE", args);
    }

    private void LeftAlignText(ref int c, PrintPageEventArgs e)
    {
        object[] args = new object[] { this, c, e };
        MethodInterpreter engine = ResourceHost.GetEngine();
        Stream stream = ResourceHost.GetResourceStream();
        try
        {
            engine.Execute(stream, "=N'%QgtgiE", args);
        }
        finally
        {
            // The ref parameter, not the field of the same name, is updated from args[1].
            c = (int)args[1];
        }
    }

    private void LeftAlignSortedDic(int start, PrintPageEventArgs e)
    {
        object[] args = new object[] { this, start, e };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), ";Ou_&gtgiE", args);
    }

    /// <summary>
    /// Each DrawSectionN only supplies its own key to DrawSection.
    /// </summary>
    private void DrawSection1(ref int line, int count, PrintPageEventArgs e)
    {
        DrawSection("!h\\B-gtgiE", ref line, count, e);
    }

    private void DrawSection2(ref int line, int count, PrintPageEventArgs e)
    {
        DrawSection(".%/uMgtgiE", ref line, count, e);
    }

    private void DrawSection3(ref int line, int count, PrintPageEventArgs e)
    {
        DrawSection("N1/Y]gtgiE", ref line, count, e);
    }

    private void DrawSection4(ref int line, int count, PrintPageEventArgs e)
    {
        DrawSection("r0Q<ugtgiE", ref line, count, e);
    }

    private void DrawSection5(ref int line, int count, PrintPageEventArgs e)
    {
        DrawSection(">`mq$gtgiE", ref line, count, e);
    }

    private void DrawSection6(ref int line, int count, PrintPageEventArgs e)
    {
        DrawSection("plaOlgtgiE", ref line, count, e);
    }

    private void DrawSection7(ref int line, int count, PrintPageEventArgs e)
    {
        DrawSection("pQ+4hgtgiE", ref line, count, e);
    }

    private void DrawSection8(ref int line, int count, PrintPageEventArgs e)
    {
        DrawSection("_2.\"+gtgiE", ref line, count, e);
    }

    private void DrawSection9(ref int line, int count, PrintPageEventArgs e)
    {
        DrawSection("c@t05gtgiE", ref line, count, e);
    }

    private void DrawSection10(ref int line, int count, PrintPageEventArgs e)
    {
        DrawSection("gP4VCgtgiE", ref line, count, e);
    }

    private void DrawSection11(ref int line, int count, PrintPageEventArgs e)
    {
        DrawSection("+FrA,gtgiE", ref line, count, e);
    }

    private void DrawSection(string key, ref int line, int count, PrintPageEventArgs e)
    {
        object[] args = new object[] { this, line, count, e };
        MethodInterpreter engine = ResourceHost.GetEngine();
        Stream stream = ResourceHost.GetResourceStream();
        try
        {
            engine.Execute(stream, key, args);
        }
        finally
        {
            // Throws InvalidCastException if the engine leaves anything other than an int in slot
            // 1.
            line = (int)args[1];
        }
    }

    private static void InitializeFields(ref Font printFont, ref Font titlefont, ref Font subTitleFont, ref PrintDocument pd,
                                         ref string page, ref ArrayList dparam, ref ArrayList sparam, ref List<string> sortedDic)
    {
        // There is no instance slot because the method is static. Slots 0 to 7 follow the
        // parameter order and start with the fields' current values, which are unassigned defaults
        // during construction.
        object[] args = new object[] { printFont, titlefont, subTitleFont, pd, page, dparam, sparam, sortedDic };
        MethodInterpreter engine = ResourceHost.GetEngine();
        Stream stream = ResourceHost.GetResourceStream();
        try
        {
            engine.Execute(stream, "9.o#WgtgiE", args);
        }
        finally
        {
            // Each slot is cast back to its field's type, so a null slot leaves that field null
            // and a wrongly typed one throws InvalidCastException inside the finally block.
            printFont = (Font)args[0];
            titlefont = (Font)args[1];
            subTitleFont = (Font)args[2];
            pd = (PrintDocument)args[3];
            page = (string)args[4];
            dparam = (ArrayList)args[5];
            sparam = (ArrayList)args[6];
            sortedDic = (List<string>)args[7];
        }
    }

    private void PrintSetup()
    {
        object[] args = new object[] { this };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "VCLBYgtgiE", args);
    }
}

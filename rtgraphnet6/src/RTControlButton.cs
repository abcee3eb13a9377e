/*
 * A Windows Forms button that keeps its own checked flag and switches between checked and
 * unchecked background colour, text colour and text. Mouse handlers change the state by subtype. A
 * momentary button is checked on mouse down and unchecked on mouse up. A toggle button flips on
 * each mouse down. Other subtypes change only through ButtonChecked, CheckButton or UncheckButton.
 * Checked settings left Transparent or empty fall back to values derived from the unchecked ones,
 * and OnPaint applies the state's text colour and text on each paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6;

/// <summary>
/// Button with checked and unchecked colors and texts.
/// </summary>
public class RTControlButton : System.Windows.Forms.Button  /* re-implementation of a regular button */
{
    /// <summary>
    /// Values for buttonSubtype, which defaults to momentary. Any value the mouse handlers do not
    /// list behaves like BUTTON_SELECTION: the mouse leaves the state alone.
    /// </summary>
    public const int BUTTON_TOGGLE = 0;
    public const int BUTTON_MOMENTARY = 1;
    public const int BUTTON_SELECTION = 2;

    internal bool buttonChecked = false;
    /// <summary>
    /// Transparent and the empty string mean "not set". CheckButton and the checked-property
    /// getters replace them with values taken from the unchecked settings.
    /// </summary>
    internal Color buttonCheckedColor = Color.Transparent;
    internal Color buttonCheckedTextColor = Color.Transparent;
    internal String buttonCheckedText = "";
    internal Color buttonUncheckedColor = Color.LightGray;
    internal Color buttonUncheckedTextColor = Color.Black;
    internal String buttonUncheckedText = "A";
    internal Font buttonFont = GraphObj.GetDefaultChartFont();
    internal bool paintFlag = false;
    internal int buttonSubtype = BUTTON_MOMENTARY;

    //  Install event handles for RTControlButton events.
    private void InstallEventHandles() {
        Click += new EventHandler(button_Click);
        MouseDown += new System.Windows.Forms.MouseEventHandler(button_MouseDown);
        MouseUp += new System.Windows.Forms.MouseEventHandler(button_MouseUp);
    }

    // Configure default settings for RTControlButton
    private void InitDefaults() {
        InstallEventHandles();
        // Replaces the default chart font with the control's current Font, so buttonFont matches
        // what is painted until ButtonFont is set.
        buttonFont = Font;
    }

    public int ErrorCheck(int nerror) {
        return 0;
    }

    /// <summary>
    /// Sets fields only. BackColor and the displayed text are not updated until the next check,
    /// uncheck or paint. The font is cloned so the two buttons do not share one Font object.
    /// </summary>
    public void Copy(RTControlButton source) {
        if (source == null) { return; }
        buttonChecked = source.buttonChecked;
        buttonCheckedColor = source.buttonCheckedColor;
        buttonCheckedTextColor = source.buttonCheckedTextColor;
        buttonCheckedText = source.buttonCheckedText;
        buttonUncheckedColor = source.buttonUncheckedColor;
        buttonUncheckedTextColor = source.buttonUncheckedTextColor;
        buttonUncheckedText = source.buttonUncheckedText;
        buttonFont = (Font)source.buttonFont.Clone();
        return;
    }

    public RTControlButton() {
        InitDefaults();
    }

    public RTControlButton(int buttontype) {
        buttonSubtype = buttontype;
        InitDefaults();
    }

    // Override members of base class

    protected override void OnPaint(PaintEventArgs e) {
        // Text colour and text are chosen here on every paint, so they always match buttonChecked.
        // BackColor is not set here; only CheckButton, UncheckButton and CFPaint set it.
        if (buttonChecked == true) {
            ForeColor = buttonCheckedTextColor;
            this.Text = buttonCheckedText;
        }
        else {
            ForeColor = buttonUncheckedTextColor;
            this.Text = buttonUncheckedText;
        }
        base.OnPaint(e);
    }

    //  Implementation of RTControlButton
    // Set the RTControlButton background and text to 'checked' colors
    protected void CFPaint() {
        // Applies all three state properties at once without invalidating the control.
        if (buttonChecked == true) {
            BackColor = buttonCheckedColor;
            ForeColor = buttonCheckedTextColor;
            this.Text = buttonCheckedText;
        }
        else {
            BackColor = buttonUncheckedColor;
            ForeColor = buttonUncheckedTextColor;
            this.Text = buttonUncheckedText;
        }
    }

    // Set the RTControlButton background and text to 'checked' colors
    public void CheckButton(bool redraw) {
        // Missing checked settings are filled in and written back to the fields. The colour
        // becomes a shadow of the unchecked colour, and the text colour and text copy the
        // unchecked ones. With redraw false, the new text appears only on the next repaint.
        buttonChecked = true;
        if (buttonCheckedColor == Color.Transparent)
            buttonCheckedColor = RT3DFrame.CalcShadowColor(buttonUncheckedColor);
        if (buttonCheckedTextColor == Color.Transparent)
            buttonCheckedTextColor = buttonUncheckedTextColor;
        if ((buttonCheckedText.Length) == 0)
            buttonCheckedText = buttonUncheckedText;
        BackColor = buttonCheckedColor;
        if (redraw)
            Invalidate();
    }

    //  Set the RTControlButton background and text to 'unchecked' colors
    public void UncheckButton(bool redraw) {
        // Transparent unchecked colours and an empty unchecked text leave the current BackColor,
        // ForeColor and Text as they are.
        buttonChecked = false;
        if (buttonUncheckedColor != Color.Transparent)
            BackColor = buttonUncheckedColor;
        if (buttonUncheckedTextColor != Color.Transparent)
            ForeColor = buttonUncheckedTextColor;

        if ((buttonUncheckedText.Length) > 0)
            Text = buttonUncheckedText;

        if (redraw)
            Invalidate();
    }

    // Click event handler: called whenever RTControlButton object is clicked
    private void button_Click(object sender, System.EventArgs e) {
        switch (buttonSubtype) {
            default:
            case BUTTON_MOMENTARY:
                break;
            case BUTTON_SELECTION:
                break;
            case BUTTON_TOGGLE:
                break;

        }
    }

    // MouseDown event handler: called whenever the mouse is down on RTControlButton object
    private void button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
        // A momentary button that is already checked is first unchecked without repainting, so
        // only CheckButton's single repaint follows. A toggle button flips state on every press.
        switch (buttonSubtype) {
            default:
            case BUTTON_SELECTION:
                break;
            case BUTTON_MOMENTARY:
                if (buttonChecked == true) {
                    UncheckButton(false);
                }
                CheckButton(true);
                break;
            case BUTTON_TOGGLE:
                if (buttonChecked == false) {
                    CheckButton(true);
                }
                else {
                    UncheckButton(true);
                }
                break;

        }
    }


    // MouseUp event handler: called whenever the mouse is released on RTControlButton object
    private void button_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
        // Only a momentary button reacts to release, going back to unchecked and repainting.
        switch (buttonSubtype) {
            case BUTTON_MOMENTARY:
                UncheckButton(true);
                break;
            case BUTTON_SELECTION:
            case BUTTON_TOGGLE:
            default:
                break;

        }
    }


    /// <summary>
    /// Setting either value always goes through CheckButton or UncheckButton with a repaint, even
    /// when the state does not change.
    /// </summary>
    public bool ButtonChecked {
        get {
            return buttonChecked;
        }
        set {
            if (value == true)
                CheckButton(true);
            else
                UncheckButton(true);
        }
    }

    /// <summary>
    /// The first read stores the derived shadow colour. Later changes to ButtonUncheckedColor no
    /// longer affect the checked colour unless it is set back to Transparent.
    /// </summary>
    public Color ButtonCheckedColor {
        get {
            Color c = buttonCheckedColor;
            if (c == Color.Transparent)
                c = RT3DFrame.CalcShadowColor(buttonUncheckedColor);
            buttonCheckedColor = c;
            return c;
        }
        set {
            buttonCheckedColor = value;
        }
    }

    public Color ButtonCheckedTextColor {
        get {
            Color c = buttonCheckedTextColor;
            if (c == Color.Transparent)
                c = buttonUncheckedTextColor;
            buttonCheckedTextColor = c;
            return c;
        }
        set {
            buttonCheckedTextColor = value;
        }
    }

    /// <summary>
    /// An empty checked text is replaced by the unchecked text and stored, just as the colour
    /// getters do.
    /// </summary>
    public String ButtonCheckedText {
        get {
            String c = buttonCheckedText;
            if (buttonCheckedText.Length == 0)
                c = buttonUncheckedText;
            buttonCheckedText = c;
            return c;
        }
        set {
            buttonCheckedText = value;
        }
    }

    public Color ButtonUncheckedColor {
        get {
            return buttonUncheckedColor;
        }
        set {
            buttonUncheckedColor = value;
        }
    }

    public Color ButtonUncheckedTextColor {
        get {
            return buttonUncheckedTextColor;
        }
        set {
            buttonUncheckedTextColor = value;
        }
    }

    public String ButtonUncheckedText {
        get {
            return buttonUncheckedText;
        }
        set {
            buttonUncheckedText = value;
        }
    }

    public int ButtonSubtype {
        get {
            return buttonSubtype;
        }
        set {
            buttonSubtype = value;
        }
    }

    /// <summary>
    /// Also assigns the control's Font, so the change shows on the next paint.
    /// </summary>
    public Font ButtonFont {
        get {
            return buttonFont;
        }
        set {
            buttonFont = value;
            Font = buttonFont;
        }
    }
}

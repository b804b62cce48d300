using System;
using System.Globalization;
using System.Windows.Forms;

namespace brineRex.UserControls
{
    /// <summary>
    /// Shared body of the analogic dashboard gauges: the node the needle turns, its zero angle,
    /// minimum value and step, and the instrument section it copies. A gauge given a test action
    /// also has a test value that turns the node through the engine.
    /// </summary>
    public abstract class AnalogicGauge : UserControl, IDashBoardObject
    {
        string scriptName;
        Action<string, float, float, float, float> test;
        TableLayoutPanel layGauge = new TableLayoutPanel() { Name = "layGauge", Dock = DockStyle.Top, ColumnCount = 3, AutoSize = true };
        TextBox txtNodeName = new TextBox() { Name = "txtNodeName", Width = 200 };
        NumericUpDown numIndex, numZero, numMinValue, numStep, numTest;

        protected AnalogicGauge(Form1 form, string scriptName, Action<string, float, float, float, float> test)
        {
            this.scriptName = scriptName;
            this.test = test;
            AutoScroll = true;
            Controls.Add(layGauge);
            numIndex = addNumber("numIndex", "Index", 0, 0);
            Button btnNodeName = new Button() { Name = "btnNodeName", Text = "<", Width = 30 };
            btnNodeName.Click += (s, e) => txtNodeName.Text = form.getNodeName();
            addRow("Node name", txtNodeName, btnNodeName);
            numZero = addNumber("numZero", "Zero", 3, 0);
            numMinValue = addNumber("numMinValue", "Min value", 3, 0);
            numStep = addNumber("numStep", "Step", 4, 1);
            if (test != null)
            {
                Button btnTest = new Button() { Name = "btnTest", Text = "Test" };
                btnTest.Click += (s, e) => runTest();
                numTest = addNumber("numTest", "Test value", 3, 0, btnTest);
                numTest.ValueChanged += (s, e) => runTest();
            }
        }

        /// <summary>
        /// Turns the node as the engine would show the test value.
        /// </summary>
        void runTest()
        {
            test(txtNodeName.Text, (float)numZero.Value, (float)numMinValue.Value, (float)numStep.Value, (float)numTest.Value);
        }

        protected void addRow(string label, Control c, Control extra = null)
        {
            int row = layGauge.RowCount++;
            layGauge.Controls.Add(new Label() { Name = "lbl_" + c.Name, Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            layGauge.Controls.Add(c, 1, row);
            if (extra != null)
                layGauge.Controls.Add(extra, 2, row);
        }

        protected NumericUpDown addNumber(string name, string label, int decimals, decimal value, Control extra = null)
        {
            NumericUpDown num = new NumericUpDown() { Name = name, DecimalPlaces = decimals, Minimum = -100000, Maximum = 100000, Value = value, Width = 100 };
            addRow(label, num, extra);
            return num;
        }

        /// <summary>
        /// The lines a gauge adds after STEP, each ending with "\r\n".
        /// </summary>
        protected virtual string extraLines()
        {
            return "";
        }

        /// <summary>
        /// Invariant-culture number without trailing zeros: 0.50 gives "0.5".
        /// </summary>
        protected static string text(decimal d)
        {
            return d.ToString("0.######", CultureInfo.InvariantCulture);
        }

        public void copyToClipboard()
        {
            Clipboard.SetText("[ANALOG_INSTRUMENT_" + text(numIndex.Value) + "]\r\nNAME=" + scriptName + "\r\nOBJECT_NAME=" + txtNodeName.Text
                + "\r\nZERO=" + text(numZero.Value) + "\r\nMIN_VALUE=" + text(numMinValue.Value) + "\r\nSTEP=" + text(numStep.Value) + "\r\n" + extraLines());
        }
    }
}

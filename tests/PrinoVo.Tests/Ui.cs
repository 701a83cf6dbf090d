using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PrinoVo.Tests
{
    /// <summary>
    /// Works the modal windows of a call as a person would: a timer on the calling thread takes
    /// one step at a time on the top window, once the step finds what it needs there. A step
    /// that opens another modal window leaves the next steps to run inside it. Message boxes that
    /// steps close are kept in Messages; after half a minute everything is closed and the test fails.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        public sealed class Step
        {
            public Func<Form, bool> Ready;
            public Action<Form, Ui> Act;
        }

        public readonly List<string> Messages = new List<string>();
        private readonly Queue<Step> m_steps;
        private readonly Timer m_timer = new Timer();
        private readonly Stopwatch m_watch = Stopwatch.StartNew();
        private readonly TimeSpan m_timeout;
        private bool m_bTimedOut;
        private bool m_bPending;

        public Ui(params Step[] steps) : this(30, steps)
        {
        }

        public Ui(int nTimeoutSeconds, params Step[] steps)
        {
            m_timeout = TimeSpan.FromSeconds(nTimeoutSeconds);
            m_steps = new Queue<Step>(steps);
            m_timer.Interval = 50;
            m_timer.Tick += Tick;
            m_timer.Start();
        }

        /// <summary>
        /// Steps and arrays of steps, in order.
        /// </summary>
        public static Step[] Steps(params object[] steps)
        {
            List<Step> list = new List<Step>();
            foreach (object step in steps)
                list.AddRange(step as Step[] ?? new[] { (Step)step });
            return list.ToArray();
        }

        public static Form Top
        {
            get { return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible); }
        }

        private void Tick(object sender, EventArgs e)
        {
            Form top = Top;
            if (m_watch.Elapsed > m_timeout)
            {
                m_timer.Stop();
                m_bTimedOut = true;
                CloseAll();
                return;
            }
            if (m_bPending || top == null || m_steps.Count == 0 || !m_steps.Peek().Ready(top))
                return;
            // Posted, so that the timer is free again while the step's own modal windows run.
            Step step = m_steps.Dequeue();
            m_bPending = true;
            top.BeginInvoke(new Action(() =>
            {
                m_bPending = false;
                step.Act(top, this);
            }));
        }

        /// <summary>
        /// Fails when a step was not reached; the message boxes seen are in the failure.
        /// </summary>
        public void Dispose()
        {
            m_timer.Dispose();
            Assert.False(m_bTimedOut || m_steps.Count > 0, "steps left: " + m_steps.Count + "; messages: " + String.Join(" | ", Messages));
        }

        private void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
            {
                if (IsMessageBox(form))
                {
                    Messages.Add("(left open) " + MessageText(form));
                    ((Button[])Field(form, "buttons"))[0].PerformClick();
                }
                else
                {
                    if (form is frmMainForm)
                        form.GetType().GetField("m_bCanClose", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
                    form.Close();
                }
            }
        }

        private static object Field(object target, string sName)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return field.GetValue(target);
            }
            return null;
        }

        private static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        private static string MessageText(Form form)
        {
            return (string)Field(form, "msgbox_text");
        }

        public static T Find<T>(Form form, string sName) where T : Control
        {
            return form.Controls.Find(sName, true).OfType<T>().OrderByDescending(c => c.Visible).FirstOrDefault();
        }

        /// <summary>
        /// Acts on the top window once the named control shows there.
        /// </summary>
        public static Step Do(string sControl, Action<Form> act)
        {
            return new Step
            {
                Ready = f => { Control c = Find<Control>(f, sControl); return c != null && c.Visible; },
                Act = (f, ui) => act(f)
            };
        }

        public static Step Click(string sButton)
        {
            return new Step
            {
                Ready = f => { Button b = Find<Button>(f, sButton); return b != null && b.Visible && b.Enabled; },
                Act = (f, ui) => Find<Button>(f, sButton).PerformClick()
            };
        }

        public static Step Next { get { return Click("BtNext"); } }

        public static Step Back { get { return Click("BtBack"); } }

        public static Step Cancel { get { return Click("BtClose"); } }

        /// <summary>
        /// Sets a box's text, also where the box is hidden (the licence count off a terminal server).
        /// </summary>
        public static Step Type(string sControl, string sText)
        {
            return new Step
            {
                Ready = f => Find<Control>(f, sControl) != null,
                Act = (f, ui) => Find<Control>(f, sControl).Text = sText
            };
        }

        public static Step Choose(string sControl)
        {
            return Do(sControl, f =>
            {
                Control c = Find<Control>(f, sControl);
                if (c is RadioButton)
                    ((RadioButton)c).Checked = true;
                else
                    ((CheckBox)c).Checked = true;
            });
        }

        /// <summary>
        /// Types a file name into the save dialog and saves.
        /// </summary>
        public static Step SaveAs(string sPath)
        {
            return new Step
            {
                Ready = f => f.Text == "Save As",
                Act = (f, ui) =>
                {
                    f.Controls.OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).First().Text = sPath;
                    f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                }
            };
        }

        /// <summary>
        /// OK in the print dialog, with the default printer.
        /// </summary>
        public static Step Print
        {
            get
            {
                return new Step
                {
                    Ready = f => f.Text == "Print",
                    Act = (f, ui) => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick()
                };
            }
        }

        /// <summary>
        /// Closes the message box on top with its first button; its text goes to Messages.
        /// </summary>
        public static Step Message
        {
            get
            {
                return new Step
                {
                    Ready = IsMessageBox,
                    Act = (f, ui) =>
                    {
                        ui.Messages.Add(MessageText(f));
                        ((Button[])Field(f, "buttons"))[0].PerformClick();
                    }
                };
            }
        }

        /// <summary>
        /// Types one key into a text box as the keyboard does: KeyDown, then KeyPress, and the
        /// character when nothing handled it. A key with no character ('\0', e.g. Delete) has no KeyPress.
        /// </summary>
        public static Step Key(string sControl, Keys key, char cKey)
        {
            return Do(sControl, f =>
            {
                TextBox box = Find<TextBox>(f, sControl);
                Invoke(box, "OnKeyDown", new KeyEventArgs(key));
                if (cKey == '\0')
                    return;
                KeyPressEventArgs press = new KeyPressEventArgs(cKey);
                Invoke(box, "OnKeyPress", press);
                if (!press.Handled)
                    box.AppendText(cKey.ToString());
            });
        }

        private static void Invoke(Control control, string sMethod, EventArgs e)
        {
            typeof(Control).GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}

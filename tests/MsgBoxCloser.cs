using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    // Make on the test thread: counts each modal form opened (MessageBox too), keeps its text,
    // posts it to act (default Close), closes it if open 5 s on. Dispose rethrows act's error.
    public sealed class MsgBoxCloser : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 50 };
        readonly Dictionary<Form, int> ages = new Dictionary<Form, int>();
        public readonly List<string> Texts = new List<string>();
        public int Count => Texts.Count;
        Exception error;

        public MsgBoxCloser(Action<Form> act = null)
        {
            act = act ?? (x => x.Close());
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToList())
                {
                    ages.TryGetValue(f, out int age);
                    if ((ages[f] = ++age) > 100) f.Close();
                    if (age > 1) continue;
                    f.FormClosed += (a, b) => ages.Remove(f);
                    Texts.Add((string)f.GetType().GetField("msgbox_text", (System.Reflection.BindingFlags)36)?.GetValue(f) ?? f.Text);
                    f.BeginInvoke((Action)(() => { try { act(f); } catch (Exception x) { error = x; f.Close(); } }));
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            if (error != null) throw error;
        }
    }
}

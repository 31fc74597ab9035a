using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Cyrofen.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: reads their controls, raises their handlers,
    /// and answers the message boxes they show, which would otherwise wait for a click.
    /// </summary>
    static class FormDriver
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null)
                    return (T)f.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        /// <summary>Raises a handler such as btnSave_Click with an empty EventArgs.</summary>
        public static void Raise(object form, string handler, EventArgs e = null)
        {
            Invoke(form, handler, null, e ?? EventArgs.Empty);
        }

        public static object Invoke(object form, string method, params object[] args)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(All))
                {
                    if (m.Name == method && m.GetParameters().Length == args.Length)
                    {
                        try { return m.Invoke(form, args); }
                        catch (TargetInvocationException ex) { throw ex.InnerException; }
                    }
                }
            }
            throw new MissingMethodException(form.GetType().Name, method);
        }

        /// <summary>
        /// Runs the action while a timer closes every modal window it opens (message boxes), and
        /// returns the texts those windows showed. With an answer, a window that has a button of
        /// that text ("Yes") is closed by clicking it.
        /// </summary>
        public static List<string> AnsweringDialogs(Action action, string answer = null)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Count > 0 ? Forms() : new Form[0]))
                {
                    if (f.Modal)
                    {
                        foreach (Control c in f.Controls)
                            shown.Add(c.Text);
                        shown.Add(f.Text);
                        // Mono's message box draws its message, kept in this field.
                        FieldInfo message = f.GetType().GetField("msgbox_text", All);
                        if (message != null)
                            shown.Add((string)message.GetValue(f));
                        Button button = null;
                        foreach (Control c in f.Controls)
                            if (c is Button && c.Text.Replace("&", "") == answer)
                                button = (Button)c;
                        if (button != null)
                            button.PerformClick();
                        else
                            f.Close();
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        static IEnumerable<Form> Forms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
                forms.Add(f);
            return forms;
        }
    }
}

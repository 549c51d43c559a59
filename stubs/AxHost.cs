// Stand-in for System.Windows.Forms.AxHost, Windows' ActiveX host, which does no hosting here
// (there is no COM). It holds only what AxPBAV and Form1 use. When its window handle is created
// it creates the control object for its CLSID, the class of this program that carries that Guid
// and is not a ComImport class, shows it inside itself when it is a Control, then calls
// AttachInterfaces and CreateSink; when its handle is destroyed it calls DetachSink.
namespace System.Windows.Forms
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public abstract class AxHost : Control, ISupportInitialize
    {
        private readonly Guid clsid;
        private object ocx;

        protected AxHost(string clsid)
        {
            this.clsid = new Guid(clsid);
        }

        public State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public object GetOcx()
        {
            return ocx;
        }

        protected virtual void AttachInterfaces()
        {
        }

        protected virtual void CreateSink()
        {
        }

        protected virtual void DetachSink()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (ocx == null)
            {
                Type type = Array.Find(typeof(AxHost).Assembly.GetTypes(),
                    t => !t.IsImport && Attribute.IsDefined(t, typeof(GuidAttribute)) && t.GUID == clsid);
                ocx = type == null ? null : Activator.CreateInstance(type);
                Control window = ocx as Control;
                if (window != null)
                {
                    window.Dock = DockStyle.Fill;
                    Controls.Add(window);
                }
            }
            AttachInterfaces();
            CreateSink();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            DetachSink();
            base.OnHandleDestroyed(e);
        }

        [AttributeUsage(AttributeTargets.Class)]
        public sealed class ClsidAttribute : Attribute
        {
            public ClsidAttribute(string clsid)
            {
                Value = clsid;
            }

            public string Value { get; }
        }

        public enum ActiveXInvokeKind
        {
            MethodInvoke
        }

        public class InvalidActiveXStateException : Exception
        {
            public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
                : base("Cannot do " + kind + " of " + name + ": the ActiveX control is not in a valid state.")
            {
            }
        }

        public class State
        {
        }

        public class ConnectionPointCookie
        {
            private readonly IConnectionPoint point;
            private readonly int cookie;

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                Guid iid = eventInterface.GUID;
                ((IConnectionPointContainer) source).FindConnectionPoint(ref iid, out point);
                point.Advise(sink, out cookie);
            }

            public void Disconnect()
            {
                point.Unadvise(cookie);
            }
        }
    }
}

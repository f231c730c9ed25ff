// Stand-in for the Visual Studio Tools for Office runtime (Microsoft.Office.Tools, .Word, .Ribbon):
// the add-in base class that Office starts and shuts down, the factory that Office hands to the
// add-in, and the ribbon with its tabs, groups and buttons. Office's part is played by the host:
// it calls Initialize, FinishInitialization and OnShutdown, and PerformClick on a button.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Microsoft.Office.Tools
{
    using Microsoft.Office.Tools.Ribbon;

    public class Factory
    {
        private readonly RibbonFactory _ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory() => _ribbonFactory;
    }

    public abstract class AddInBase
    {
        private readonly Factory _factory;
        private readonly IServiceProvider _serviceProvider;

        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            _factory = factory;
            _serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        /// <summary>
        /// The cookie is ignored here, and the host item is whatever the service provider returns
        /// for the type. VSTO instead asks Office's host item provider for it by type and cookie.
        /// </summary>
        protected T GetHostItem<T>(Type type, string cookie) => (T)_serviceProvider.GetService(type);

        protected virtual IRibbonExtension[] CreateRibbonObjects() => new IRibbonExtension[0];

        public virtual void Initialize()
        {
        }

        /// <summary>Office builds the add-in's ribbons, shows them, then the add-in starts.</summary>
        public virtual void FinishInitialization()
        {
            foreach (RibbonBase ribbon in CreateRibbonObjects().OfType<RibbonBase>())
            {
                ribbon.OnLoad();
            }

            Startup?.Invoke(this, EventArgs.Empty);
        }

        public virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);
    }
}

namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory : Factory
    {
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public enum RibbonControlIdType
    {
        Custom = 0,
        Office = 1
    }

    public interface IRibbonExtension
    {
    }

    public class RibbonControlEventArgs : EventArgs
    {
        internal RibbonControlEventArgs(RibbonControl control) => Control = control;

        public RibbonControl Control { get; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    /// <summary>Makes the ribbon's parts and keeps the ribbons made with it.</summary>
    public class RibbonFactory
    {
        private readonly List<RibbonBase> _ribbons = new List<RibbonBase>();

        /// <summary>
        /// Only this stub keeps a list of the ribbons made with the factory, filled in by the
        /// RibbonBase constructor. VSTO's RibbonFactory has no such list.
        /// </summary>
        public IReadOnlyList<RibbonBase> Ribbons => _ribbons;

        internal void Add(RibbonBase ribbon) => _ribbons.Add(ribbon);

        public RibbonTab CreateRibbonTab() => new RibbonTab();

        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();

        public RibbonButton CreateRibbonButton() => new RibbonButton();
    }

    public abstract class RibbonComponent
    {
        public string Name { get; set; }

        public string Label { get; set; }

        /// <summary>
        /// The three layout calls do nothing in this stub, whereas in VSTO they suspend, resume and
        /// apply the ribbon's layout.
        /// </summary>
        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class RibbonBase : RibbonComponent, IRibbonExtension, IDisposable
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Add(this);
        }

        public RibbonFactory Factory { get; }

        public string RibbonType { get; set; }

        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        public event RibbonUIEventHandler Load;

        internal void OnLoad() => Load?.Invoke(this, new RibbonUIEventArgs());

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    public class RibbonTab : RibbonComponent
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();

        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public abstract class RibbonControl : RibbonComponent
    {
    }

    public class RibbonButton : RibbonControl
    {
        public Microsoft.Office.Core.RibbonControlSize ControlSize { get; set; }

        public System.Drawing.Image Image { get; set; }

        public bool ShowImage { get; set; }

        public event RibbonControlEventHandler Click;

        /// <summary>The user clicks the button in Office.</summary>
        public void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs(this));
    }

    public abstract class RibbonCollectionBase
    {
        private readonly RibbonFactory _factory;

        protected RibbonCollectionBase(RibbonFactory factory) => _factory = factory;

        protected T GetRibbon<T>()
            where T : RibbonBase => _factory.Ribbons.OfType<T>().FirstOrDefault();
    }
}

// Stand-in for the Office add-in runtime (Microsoft.Office.Tools, Microsoft.Office.Tools.Excel,
// Microsoft.VisualStudio.Tools.Applications.Runtime): the add-in base class, the application
// factory, and the loader that starts an add-in as Excel does.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    /// <summary>
    /// This collection and the smart tag collection below have no members in this stub, unlike the
    /// library's classes, which let an add-in add and remove task panes and smart tags.
    /// </summary>
    public class CustomTaskPaneCollection
    {
    }

    public class SmartTagCollection
    {
    }

    public class AddInBase : Component, Microsoft.VisualStudio.Tools.Applications.Runtime.IEntryPoint
    {
        private readonly Microsoft.Office.Tools.Excel.ApplicationFactory factory;

        public AddInBase(Microsoft.Office.Tools.Excel.ApplicationFactory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.factory = factory;
        }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        protected virtual void Initialize()
        {
        }

        protected virtual void FinishInitialization()
        {
        }

        protected virtual void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Makes one of each ribbon class in the add-in's assembly.
        /// </summary>
        protected virtual RibbonBase[] CreateRibbonObjects()
        {
            return GetType().Assembly.GetTypes()
                .Where(t => typeof(RibbonBase).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (RibbonBase)Activator.CreateInstance(t))
                .ToArray();
        }

        /// <summary>
        /// This stub ignores type and cookie and returns the application the factory was made with,
        /// unlike the library, which looks up the host item through the service provider by its
        /// cookie.
        /// </summary>
        protected T GetHostItem<T>(Type type, string cookie)
        {
            return (T)(object)factory.Application;
        }

        void Microsoft.VisualStudio.Tools.Applications.Runtime.IEntryPoint.Initialize() { Initialize(); }

        void Microsoft.VisualStudio.Tools.Applications.Runtime.IEntryPoint.FinishInitialization() { FinishInitialization(); }

        RibbonBase[] Microsoft.VisualStudio.Tools.Applications.Runtime.IEntryPoint.CreateRibbonObjects() { return CreateRibbonObjects(); }

        void Microsoft.VisualStudio.Tools.Applications.Runtime.IEntryPoint.OnShutdown() { OnShutdown(); }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public ApplicationFactory(Microsoft.Office.Interop.Excel.Application application)
        {
            Application = application;
        }

        public Microsoft.Office.Interop.Excel.Application Application { get; private set; }

        public RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }

    public interface IEntryPoint
    {
        void Initialize();

        void FinishInitialization();

        RibbonBase[] CreateRibbonObjects();

        void OnShutdown();
    }

    /// <summary>
    /// Starts an add-in as Excel does: makes its startup object (the class marked with
    /// StartupObjectAttribute) for the application, initialises it, makes its ribbons and raises
    /// each ribbon's Load. Returns the ribbons, for the window to show.
    /// </summary>
    public static class AddInLoader
    {
        public static RibbonBase[] Load(Assembly addIn, Microsoft.Office.Interop.Excel.Application application, out IEntryPoint entryPoint)
        {
            Type startup = addIn.GetTypes().First(t => t.GetCustomAttributes(typeof(StartupObjectAttribute), false).Length > 0);
            Microsoft.Office.Tools.Excel.ApplicationFactory factory = new Microsoft.Office.Tools.Excel.ApplicationFactory(application);
            entryPoint = (IEntryPoint)Activator.CreateInstance(startup, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { factory, null }, null);
            entryPoint.Initialize();
            entryPoint.FinishInitialization();
            RibbonBase[] ribbons = entryPoint.CreateRibbonObjects();
            foreach (RibbonBase ribbon in ribbons)
            {
                ribbon.OnLoad();
            }
            return ribbons;
        }
    }
}

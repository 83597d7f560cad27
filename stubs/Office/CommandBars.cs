// Stand-in for Office's command bars (Microsoft.Office.Core in office.dll): only the members the
// add-in and the host program call. It is not the real thing.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoControlType
    {
        msoControlButton = 1,
    }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    /// <summary>
    /// The host's bars; enumerating it gives each CommandBar in the order they were added.
    /// </summary>
    public class CommandBars : IEnumerable
    {
        private List<CommandBar> bars = new List<CommandBar>();

        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBar bar = new CommandBar();
            bars.Add(bar);
            return bar;
        }

        public IEnumerator GetEnumerator()
        {
            return bars.GetEnumerator();
        }
    }

    /// <summary>
    /// A new bar is hidden until Visible is set, as in Office.
    /// </summary>
    public class CommandBar
    {
        public bool Visible { get; set; }
        public CommandBarControls Controls { get; } = new CommandBarControls();
    }

    /// <summary>
    /// Every control added is a CommandBarButton, whatever Type asks for.
    /// </summary>
    public class CommandBarControls : IEnumerable
    {
        private List<CommandBarControl> controls = new List<CommandBarControl>();

        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarButton button = new CommandBarButton();
            controls.Add(button);
            return button;
        }

        public IEnumerator GetEnumerator()
        {
            return controls.GetEnumerator();
        }
    }

    public class CommandBarControl
    {
        public string Caption { get; set; }
    }

    public class CommandBarButton : CommandBarControl
    {
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        /// <summary>
        /// Raises Click, as pressing the button in the host does.
        /// </summary>
        public void Execute()
        {
            bool cancelDefault = false;
            Click?.Invoke(this, ref cancelDefault);
        }
    }
}

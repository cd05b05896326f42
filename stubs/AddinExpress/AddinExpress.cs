// Stand-in for the few Add-in Express (AddinExpress.MSO) types the add-in module uses, so the
// add-in can be built and started without Add-in Express and Office. Office's part (loading the
// module, clicking its ribbon buttons) is played by the example program and the tests.
using System.Collections.Generic;
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public class ADXAddinModule : Component
    {
        /// <summary>
        /// The Office application that loaded the module.
        /// </summary>
        public object HostApplication { get; set; }

        /// <summary>
        /// The ribbon controls Office shows for this module.
        /// </summary>
        public List<ADXRibbonButton> RibbonControls { get; } = new List<ADXRibbonButton>();
    }

    public class ADXRibbonButton : Component, IRibbonControl
    {
        public string Id { get; set; }
        public string Caption { get; set; }

        public event ADXRibbonOnAction_EventHandler OnClick;

        /// <summary>
        /// What Office does when the user clicks the button.
        /// </summary>
        public void Click()
        {
            OnClick?.Invoke(this, this, false);
        }
    }
}

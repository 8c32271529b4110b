using System.Drawing;

namespace SubscriberListControl
{
    /// <summary>
    /// A small image a subscriber list shows beside a subscriber; Tag tells the owner which one it
    /// is.
    /// </summary>
    public interface IStatusIndicatorUI
    {
        object Tag { get; set; }
        Image Image { get; }
    }

    /// <summary>
    /// An indicator that the list draws in RenderOrder, lowest first (left).
    /// </summary>
    public abstract class AbstractStatusIcon : IStatusIndicatorUI
    {
        public object Tag { get; set; }
        public int RenderOrder { get; set; }
        public abstract Image Image { get; }
    }

    public class StatusIndicatorImage : AbstractStatusIcon
    {
        private readonly Image image;

        public StatusIndicatorImage(Image image)
        {
            this.image = image;
        }

        public override Image Image
        {
            get { return image; }
        }
    }

    /// <summary>
    /// An indicator the operator switches by clicking it; it shows one image when checked and
    /// the other when not.
    /// </summary>
    public class CheckStatusIndicatorUI : AbstractStatusIcon
    {
        private readonly Image checkedImage;
        private readonly Image uncheckedImage;

        public CheckStatusIndicatorUI(Image checkedImage, Image uncheckedImage, bool isChecked)
        {
            this.checkedImage = checkedImage;
            this.uncheckedImage = uncheckedImage;
            Checked = isChecked;
        }

        public bool Checked { get; set; }

        public override Image Image
        {
            get { return Checked ? checkedImage : uncheckedImage; }
        }
    }
}

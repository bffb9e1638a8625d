namespace ValbeZa.API
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    /// <summary>
    /// Shared base for portfolio grid columns; it hides Font and BackColor from the property grid.
    /// </summary>
    public abstract class PortfolioBaseColumn : SimplyStandartColumnBase
    {
        /// <summary>
        /// Hidden from the grid but still tied to its font editor when edited in code-driven
        /// editors.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(AlroniaFontEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override Font Font
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Gets or sets the color used to shade the background behind the grid cell.
        /// </summary>
        [Browsable(false)]
        public override System.Drawing.Color BackColor
        {
            // Returns the base color unchanged.
            get
            {
                return base.BackColor;
            }
            set
            {
            }
        }
    }
}

/*
 * Holds six tree-view display switches in one SCViewOptionsFlags value and exposes each one as a
 * boolean property for a property grid. Each getter tests one bit and each setter sets or clears
 * only that bit, so the switches change independently.
 */
using System.ComponentModel;
using AGInterfaces;

namespace AGInterfaces.UI
{
    /// <summary>
    /// Lets a property grid show the object as an expandable node listing its booleans.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GFSCViewOptions
    {
        /// <summary>
        /// Starts with Root and CheckBoxes on and the rest off; the DefaultValue attributes below
        /// repeat these bits, so both must change together or designer reset and serialization
        /// misjudge what is default.
        /// </summary>
        protected SCViewOptionsFlags flags = SCViewOptionsFlags.Root | SCViewOptionsFlags.CheckBoxes;

        [Description("Показывать корневой узел")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool Root
        {
            get { return flags.HasFlag(SCViewOptionsFlags.Root); }
            set 
            {
                // For flags Root|CheckBoxes, setting Root to false clears only Root and leaves
                // CheckBoxes set.
                if (value)
                    flags |= SCViewOptionsFlags.Root;
                else flags &= ~SCViewOptionsFlags.Root;
            }
        }

        [Description("Показывать чек боксы")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool CheckBoxes
        {
            get { return flags.HasFlag(SCViewOptionsFlags.CheckBoxes); }
            set
            {
                if (value)
                    flags |= SCViewOptionsFlags.CheckBoxes;
                else flags &= ~SCViewOptionsFlags.CheckBoxes;
            }
        }

        [Description("Показывать столбец номера")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool Number
        {
            get { return flags.HasFlag(SCViewOptionsFlags.Number); }
            set
            {
                if (value)
                    flags |= SCViewOptionsFlags.Number;
                else flags &= ~SCViewOptionsFlags.Number;
            }
        }


        [Description("Показывать столбец идентификатора")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool Identifier
        {
            get { return flags.HasFlag(SCViewOptionsFlags.Identifier); }
            set
            {
                if (value)
                    flags |= SCViewOptionsFlags.Identifier;
                else flags &= ~SCViewOptionsFlags.Identifier;
            }
        }

        [Description("Показывать столбец площадь")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool Square
        {
            get { return flags.HasFlag(SCViewOptionsFlags.Square); }
            set
            {
                if (value)
                    flags |= SCViewOptionsFlags.Square;
                else flags &= ~SCViewOptionsFlags.Square;
            }
        }

        [Description("Показывать столбец периметр")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool Perimeter
        {
            get { return flags.HasFlag(SCViewOptionsFlags.Perimeter); }
            set
            {
                if (value)
                    flags |= SCViewOptionsFlags.Perimeter;
                else flags &= ~SCViewOptionsFlags.Perimeter;
            }
        }

        /// <summary>
        /// This enum text is what the collapsed node shows in the property grid.
        /// </summary>
        public override string ToString()
        {
            return flags.ToString();
        }
    }
}

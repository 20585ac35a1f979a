/*
 * Carries six coded values and a view index as a plain mutable record. Callers either fill it
 * through the properties after the empty constructor or set all seven at once with the full
 * constructor.
 */
namespace Hand.Fendevio.Hotei37 {
    public class KobetuAutoSetteiSub {
        private byte _C20;
        private byte _C401;
        private byte _C1051;
        private byte _C1061;
        private decimal _C1066;
        private decimal _C1088;
        private int _ViewIDX;

        public byte C20 { get { return _C20; } set { _C20 = value; } }
        public byte C401 { get { return _C401; } set { _C401 = value; } }
        public byte C1051 { get { return _C1051; } set { _C1051 = value; } }
        public byte C1061 { get { return _C1061; } set { _C1061 = value; } }
        public decimal C1066 { get { return _C1066; } set { _C1066 = value; } }
        public decimal C1088 { get { return _C1088; } set { _C1088 = value; } }
        public int ViewIDX { get { return _ViewIDX; } set { _ViewIDX = value; } }

        /// <summary>
        /// Leaves every field at its default of zero.
        /// </summary>
        public KobetuAutoSetteiSub() {
        }
        public KobetuAutoSetteiSub(
                byte C20_, byte C401_, byte C1051_, byte C1061_, decimal C1066_, decimal C1088_, int ViewIDX_) {

            // Assigns through the properties, matching each argument to the property of the same
            // name.
            C20 = C20_; C401 = C401_; C1051 = C1051_; C1061 = C1061_; C1066 = C1066_; C1088 = C1088_; ViewIDX = ViewIDX_;
        }
    }
}

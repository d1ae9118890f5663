namespace TORDABEX.Bratavik.Communications
{
    public class ProtocolCommands
    {
        /// <summary>
        /// Values are implicit from zero, so Open is 0 and Closed is 1; reordering changes them.
        /// </summary>
        public enum InputCommands
        {
            Open,
            Closed
        }
        public enum Outputs
        {
            /// <summary>
            /// Output1 is 0, one below the number in its name.
            /// </summary>
            Output1,
            Output2,
            Output3,
            Output4
        }
        public enum OutputCommands
        {
            Activate,
            Deactivate
        }
    }
}

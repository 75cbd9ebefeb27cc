/*
 * Declares two enumerations whose members take implicit values counting from zero in declaration
 * order.
 */
namespace ActiveReports {
    internal enum TabelType {
        NORMALHZ,

        MINGXI,

        JIETOUHZ,

        JINGJIFENXI,

        DUOGONGCHEN,

        CUSTOMRP,

        QINGDANDINGE,

        PATHS
    }

    /// <summary>
    /// Inserting or reordering members here shifts the numeric values of every later member, which
    /// currently run from 0 to 11.
    /// </summary>
    public enum ToolBarCmd {
        PrintCmd,
        ExportCmd,
        StasticsCmd,
        PreviewCmd,
        NewCmd,
        DesignCmd,
        DetailCmd,
        TreeCmd,
        AlertCmd,
        IndexTempCmd,
        IndexLibCmd,
        ConsectionCmd
    }
}

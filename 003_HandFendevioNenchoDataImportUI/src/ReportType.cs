/*
 * Enumerates seven report kinds, numbered zero to six in declaration order.
 */
namespace Hand.Fendevio.NenchoDataImport.UI
{
    public enum ReportType
    {
        Fuyo,
        Kiso,
        Haigusha,
        Shotoku,
        Hoken,
        Jutaku,
        Tokutei
    }
}

/*
 * Numeric module identifiers, grouped by the comments inside. Every member has an explicit value,
 * so reordering members keeps every number. Casting an int with no matching member, such as 7,
 * still gives a SystemModule holding 7.
 */
namespace CybeLio.Platform.Interop.Module
{
    public enum SystemModule
    {
        //modulos tango
        FacturadorPos = 5,
        ContabilidadAstor = 6,
        SueldosAstor = 8,
        ControlDePersonal = 9,
        ProcesosGenerales = 11,
        ActivoFijo = 22,

        //Backoffice
        AdministradorGeneral = 50,
        Administrador = 51,
        AplicacionesNexo = 10026,

        //Core Tango
        Live = 53,
        /// <summary>
        /// Members from 10001 on use a separate range from the lower codes.
        /// </summary>
        Ventas = 10001,
        Stock = 10002,
        Compras = 10003,
        Proveedores = 10004,
        Fondos = 10005,

        //Tango AR
        CashFlow = 10006,
        ContabilidadTango = 10007,
        SueldosTango = 10008,
        ControlHorariosTango = 10009,
        Central = 10010,
        LiquidadorDeIva = 10011,
        EstadosContables = 10012,
        ComprasEImportaciones = 10013,
        VentasPuntoDeVenta = 10014,
        StockPuntoDeVenta = 10015,
        TableroDeControl = 10016,
        TableroAutomatizadorListados = 10017,
        TableroAutomatizadorExportacionImportacion = 10018,
        TableroAutomatizadorListadosExportacionImp = 10019,
        VentasResto = 10020,
        StockResto = 10021,
        VentasConCotizaciones = 10023,
        ConexionaCasaCentral = 10024
    }
}

/*
 * A plain data class carrying one settable machine name string, without validation.
 */
namespace CybeLio.Platform.AkkaMessages.Classes
{
    public class ConnectRequest
    {
        public string MachineName {get; set;}
        
    }
}

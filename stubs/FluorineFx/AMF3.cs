// Replacement for the AMF library FluorineFx: the AMF3 interfaces.
namespace FluorineFx.AMF3
{
}

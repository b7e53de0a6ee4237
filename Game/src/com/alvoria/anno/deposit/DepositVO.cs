/*
 * Empty value class for deposit data: its fields, and the members IExternalizable requires, all
 * come from BaseDepositVO.
 */
namespace com.alvoria.anno.deposit
{
    using System.Runtime.CompilerServices;
    using FluorineFx.AMF3;

    public class DepositVO : BaseDepositVO, IExternalizable
    {
    }
}

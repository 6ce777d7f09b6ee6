/*
 * Callback type for wallet-item selection, receiving an untyped object command parameter.
 */
namespace FentaRia.ContentViews
{
    public delegate void WalletItemSelectedCommandDelegate(object objCommandParameter);

}

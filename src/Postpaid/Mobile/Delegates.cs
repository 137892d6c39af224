/*
 * Handler signatures for account changes and for credit card changes.
 */
using System;

namespace GTA.Postpaid.Mobile
{
    public delegate void AccountChangedEventHandler(object sender, EventArgs e);
    public delegate void CreditCardChangedEventHandler(object sender, CreditCardChangedArgs e);
}

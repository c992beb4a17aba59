/*
 * Event arguments that carry one IKeyAbstraction, stored unchecked in a public writable field.
 */
using System;

namespace Fennetor.Ui.ViewDataProvider
{
  public class PictureChangedArgs : EventArgs
  {
    public IKeyAbstraction ChangedPicture;

    public PictureChangedArgs(IKeyAbstraction changedPicture)
    {
      ChangedPicture = changedPicture;
    }
  }
}

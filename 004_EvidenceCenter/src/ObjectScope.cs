/*
 * Marks a labelled object as the logger's current object for as long as the scope lives, typically
 * inside a using block.
 */
using System;

public sealed class ObjectScope : ILabeledItem, IDisposable
	{
	public string Label
	    {
	    get
	        {
            return this.label;
	        }
	    }

    #region IDisposable

    public void Dispose()
        {
        if (this.logger != null)
            {
            this.logger.CurrentObject = null;
            }
        }

    #endregion

    public ObjectScope(ITaskLogger logger, string label)
        {
        this.label = label;
        this.logger = logger;
        // A null logger throws here. Dispose sets CurrentObject to null rather than restoring any
        // earlier object.
        logger.CurrentObject = this;
        }

    private ITaskLogger logger;
    private readonly string label;
	}

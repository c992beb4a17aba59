/*
 * Abstract base for pages. The page number is fixed at construction and each subclass reports its
 * own kind. Read state, unallocated space, free-block list and the freelist or journal flags stay
 * settable at any time through virtual properties, so subclasses may replace their storage.
 */
using System;
using System.Collections.Generic;

namespace Fennetor.A;

internal abstract class PageBase
{
    private long _number;

    private bool _isFullRead;

    private Extent _unalloacatedSpace;

    private IList<JournalSegment> _freeBlocks;

    private bool _isFreelistPage;

    private bool _isJournalPage;
    
    [NonSerialized]
    private string _checksum;

    /// <summary>
    /// Each concrete subclass must supply this, so the base class never decides a page's kind
    /// itself.
    /// </summary>
    public abstract ValueKind PageType { get; }

    public long Number
    {
        get
        {
            return _number;
        }
        private set
        {
            _number = value;
        }
    }

    public bool IsFullRead
    {
        get
        {
            return _isFullRead;
        }
        set
        {
            _isFullRead = value;
        }
    }

    /// <summary>
    /// Number has a private setter, so this constructor is the only place a page's number gets
    /// assigned.
    /// </summary>
    protected PageBase(long number)
    {
        Number = number;
    }

    /// <summary>
    /// Starts as null until a caller assigns it, and subclasses may override it.
    /// </summary>
    public virtual Extent UnallocatedSpace
    {
        get
        {
            return _unalloacatedSpace;
        }
        set
        {
            _unalloacatedSpace = value;
        }
    }

    /// <summary>
    /// Stores and returns the list reference as given, with no copy, so later changes to that list
    /// show through here.
    /// </summary>
    public virtual IList<JournalSegment> FreeBlock
    {
        get
        {
            return _freeBlocks;
        }
        set
        {
            _freeBlocks = value;
        }
    }

    public virtual bool IsFreelistPage
    {
        get
        {
            return _isFreelistPage;
        }
        set
        {
            _isFreelistPage = value;
        }
    }

    public virtual bool IsJournalPage
    {
        get
        {
            return _isJournalPage;
        }
        set
        {
            _isJournalPage = value;
        }
    }
}

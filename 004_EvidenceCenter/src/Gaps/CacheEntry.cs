using System;

/// <summary>Handler of a task's ChildChanged event: raised by the task when one of its child tasks changes.</summary>
public delegate void CacheEntry(object sender, EventArgs e);

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fennetor.Core.DataModel.Profile;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

/// <summary>
/// Abstract base class for modules that write comments to a profile
/// </summary>
public abstract class CommentedProfileBase : IProfileValidator
{
    /// <summary>
    /// Asynchronous check whether the module applies to a profile
    /// </summary>
    protected abstract Task<bool> CanProcessAsync(IProfile profile);

    /// <summary>
    /// Abstract method to return the comment string to store in a profile
    /// </summary>
    /// <returns></returns>
    protected abstract string GetComments();

    /// <summary>
    /// Takes the comment string of a profile
    /// </summary>
    public abstract void Report(string comments);

    /// <summary>
    /// Ids of the items described by the comments
    /// </summary>
    public IList<int> ItemIds { get; set; } = new List<int>();

    /// <summary>
    /// Synchronous check whether the module applies to a profile
    /// </summary>
    protected virtual bool ProcessProfile(IProfile profile, IBasicLogger logger)
    {
        return false;
    }

    /// <summary>
    /// Writes the comments to the profile
    /// </summary>
    /// <param name="profile"></param>
    /// <param name="logger"></param>
    /// <returns></returns>
    public bool TryValidate(IProfile profile, IBasicLogger logger)
    {
        if (profile == null)
            return false;

        if (!ProcessProfile(profile, logger))
            return false;

        profile.Comments = GetComments();
        profile.Update(new[] { ProfileHelper.TransformText("", 5) }, new[] { profile.Comments });
        return true;
    }

    private async Task<bool> ProcessCoreAsync(IProfile profile, IBasicLogger logger)
    {
        var result = ProcessProfile(profile, logger);

        if (!result)
            result = await CanProcessAsync(profile).ConfigureAwait(false);

        return result;
    }

    /// <summary>
    /// Common code for database artifact data extraction.
    /// Appends the item ids to the list.
    /// </summary>
    /// <param name="list">List of values</param>
    /// <returns>List of comments</returns>
    protected List<string> AppendItemIds(List<string> list)
    {
        list.AddRange(ItemIds.Select(t => t.ToString()));
        return list;
    }

    /// <summary>
    /// Common code to parse the comment string.
    /// </summary>
    /// <param name="start">Start index</param>
    /// <param name="list">List of comment items</param>
    protected void ParseItemIds(int start, IList<string> list)
    {
        var ints = new List<int>();

        for (var i = start; i < list.Count; i++)
        {
            if (!int.TryParse(list[i], out int id))
                return;
            ints.Add(id);
        }

        ItemIds = ints;
    }

    /// <summary>
    /// Writes the comments to the profile
    /// </summary>
    public async Task<bool> ValidateAsync(IProfile profile, IBasicLogger logger)
    {
        if (profile == null)
            return false;

        if (!await ProcessCoreAsync(profile, logger).ConfigureAwait(false))
            return false;

        profile.Comments = GetComments();
        profile.Update(new[] { ProfileHelper.TransformText("", 5) }, new[] { profile.Comments });
        return true;
    }

    /// <summary>
    /// Creates the module registered for the profile and passes it the profile comments
    /// </summary>
    public static T Create<T>(IProfile profile) where T : class, IProfileValidator
    {
        var module = ProfileModuleRegistry.CreateModule(profile);

        if (module == null)
            return null;

        module.Report(profile.Comments);
        return module as T;
    }
}

public static class ProfileModuleRegistry
{
    static readonly ConcurrentDictionary<int, Func<IProfileValidator>> plugins = new ConcurrentDictionary<int, Func<IProfileValidator>>();

    /// <summary>
    /// Registers a module for a data type
    /// </summary>
    public static bool Register(int dataTypeId, Func<IProfileValidator> lambda)
    {
        return plugins.TryAdd(dataTypeId, lambda);
    }

    /// <summary>
    /// Tries to create the module for given profile
    /// </summary>
    public static IProfileValidator CreateModule(IProfile profile)
    {
        int id = profile.DataTypeInfoId;

        if (id <= 0)
            return null;

        if (!plugins.TryGetValue(id, out var lambda))
            return null;

        var result = lambda();

        return result;
    }

    public static bool TryCreate(IProfile profile, out IProfileValidator plugin)
    {
        if (profile.HistoryType == HistoryType.Mail)
        {
            plugin = CreateModule(profile);
            return plugin != null;
        }

        plugin = null;
        return false;
    }
}

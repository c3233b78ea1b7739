/*
 * Holds a list of feature providers and merges their feature flags into one value. A lone provider
 * reports its full enabled or visible set, while several providers each contribute only the
 * features they mark as multi, ORed together.
 */
using System;
using System.Collections.Generic;
using GmailNotifierPro;

sealed class FeatureProviderGroup : List<IFeatureProvider>
{
    String groupName;

    public FeatureProviderGroup()
    {
    }

    public FeatureProviderGroup(IFeatureProvider featureProvider)
    {
        Add(featureProvider);
    }

    public string GetGroupName()
    {
        return this.groupName;
    }

    public void SetGroupName(string name)
    {
        this.groupName = name;
    }

    public GmailNotifierPro.Features CombineEnabledFeatures()
    {
        GmailNotifierPro.Features result = GmailNotifierPro.Features.None;
        // A single provider's set is returned unmasked; an empty group skips the loop and yields
        // None.
        if (base.Count == 1)
            return base[0].GetEnabledFeatures();

        foreach (IFeatureProvider featureprovider in this)
        {
            // Example: enabled A|B with multi B adds only B to the result.
            result |= (featureprovider.GetEnabledFeatures() & featureprovider.GetMultiFeatures());
        }
        return result;
    }

    public GmailNotifierPro.Features CombineVisibleFeatures()
    {
        GmailNotifierPro.Features result = GmailNotifierPro.Features.None;
        if (base.Count == 1)
            return base[0].GetVisibleFeatures();

        foreach (IFeatureProvider featureprovider in this)
        {
            result |= (featureprovider.GetVisibleFeatures() & featureprovider.GetMultiFeatures());
        }
        return result;
    }

    public IFeatureProvider GetFirstProvider()
    {
        // Stays null for an empty group, so callers must check it.
        IFeatureProvider result = null;
        if (base.Count > 0)
        {
            result = base[0];
        }
        return result;
    }
}

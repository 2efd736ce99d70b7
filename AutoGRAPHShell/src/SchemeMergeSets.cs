/*
 * Groups up to three corresponding items of one kind (module bindings, module classes, links or
 * layouts) into primary, secondary and tertiary slots so they can be handled side by side. Each
 * set's ToString reports a name taken from the first non-null slot, checked in primary, secondary,
 * tertiary order, and returns null when every slot is empty.
 */
using AutoGRAPHShell;

internal sealed class ModuleBindingSet
{
    public ModuleBinding PrimaryBinding;
    public ModuleBinding SecondaryBinding;
    public ModuleBinding TertiaryBinding;

    public override string ToString()
    {
        ModuleBinding binding = PrimaryBinding ?? SecondaryBinding ?? TertiaryBinding;

        // If the first non-null binding has no desktop module, the result is null, even when a
        // later slot's binding does have one.
        if (binding == null || binding.CustomModule == null)
        {
            return null;
        }

        return binding.CustomModule.ModuleName;
    }
}

internal sealed class ModuleClassSet
{
    public CustomStoreModuleClass PrimaryClass;
    public CustomStoreModuleClass SecondaryClass;
    public CustomStoreModuleClass TertiaryClass;

    public override string ToString()
    {
        // The first filled slot supplies the name: with only SecondaryClass and TertiaryClass set,
        // SecondaryClass.ClassName is returned.
        if (PrimaryClass != null)
        {
            return PrimaryClass.ClassName;
        }

        if (SecondaryClass != null)
        {
            return SecondaryClass.ClassName;
        }

        if (TertiaryClass != null)
        {
            return TertiaryClass.ClassName;
        }

        // When every slot is empty, the result is null, not an empty string.
        return null;
    }
}

internal sealed class LinkSet
{
    public SchemeStoreLinkTo PrimaryLink;
    public SchemeStoreLinkTo SecondaryLink;
    public SchemeStoreLinkTo TertiaryLink;

    public override string ToString()
    {
        if (PrimaryLink != null)
        {
            return PrimaryLink.ModuleName;
        }

        if (SecondaryLink != null)
        {
            return SecondaryLink.ModuleName;
        }

        if (TertiaryLink != null)
        {
            return TertiaryLink.ModuleName;
        }

        return null;
    }
}

internal sealed class LayoutSet
{
    public Layout PrimaryLayout;
    public Layout SecondaryLayout;
    public Layout TertiaryLayout;

    public override string ToString()
    {
        if (PrimaryLayout != null)
        {
            return PrimaryLayout.LayoutName;
        }

        if (SecondaryLayout != null)
        {
            return SecondaryLayout.LayoutName;
        }

        if (TertiaryLayout != null)
        {
            return TertiaryLayout.LayoutName;
        }

        return null;
    }
}

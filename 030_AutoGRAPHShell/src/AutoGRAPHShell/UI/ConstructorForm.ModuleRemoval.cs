using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using MsgPack;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI 
{
	public partial class ConstructorForm : XtraForm
	{
        private sealed class LinkCandidate
        {
            public PropertyLinkInfo linkInfo;

            public LinkCandidate()
            {
            }

            internal bool MatchesLinkedType( InstalledModule e )
            {
                ModuleTypeContext context = new ModuleTypeContext();
                context.Module = e;

                if ( context.Module == null )
                {
                    return false;
                }

                if ( context.Module.parentModule == null )
                {
                    return false;
                }

                return linkInfo.LinkedBy.Any( context.IsAssignableToModule );
            }
        }

        private sealed class ModuleTypeContext
        {
            public InstalledModule Module;

            public ModuleTypeContext()
            {
            }

            internal bool IsAssignableToModule( Type e )
            {
                return e.IsAssignableFrom( Module.ModuleInfo.Type );
            }
        }

        private sealed class LinkScope
        {
            public InstalledModule Target;

            public Func<InstalledModule, bool> predicate1;

            public Func<InstalledModule, bool> predicate2;

            public Func<InstalledModule, bool> predicate3;

            public Func<InstalledModule, bool> predicate4;

            public LinkScope()
            {
            }

            internal bool IsTargetModule1( InstalledModule e )
            {
                return ( object ) e == ( object ) Target;
            }

            internal bool IsTargetModule2( InstalledModule e )
            {
                return ( object ) e == ( object ) Target;
            }

            internal bool IsTargetModule3( InstalledModule e )
            {
                return ( object ) e == ( object ) Target;
            }

            internal bool IsTargetModule4( InstalledModule e )
            {
                return ( object ) e == ( object ) Target;
            }

            internal bool IsTargetModule5( InstalledModule e )
            {
                return ( object ) e == ( object ) Target;
            }

            internal bool IsTargetModule6( InstalledModule e )
            {
                return ( object ) e == ( object ) Target;
            }

            internal bool IsTargetModule7( InstalledModule e )
            {
                return ( object ) e == ( object ) Target;
            }

            internal bool IsTargetModule8( InstalledModule e )
            {
                return ( object ) e == ( object ) Target;
            }
        }

        private sealed class ForwardLinkCursor
        {
            public InstalledModule Removed;

            public ForwardLinkCursor()
            {
            }

            internal bool IsRemovedModule1( InstalledModule e )
            {
                return ( object ) e == ( object ) Removed;
            }

            internal bool IsRemovedModule2( InstalledModule e )
            {
                return ( object ) e == ( object ) Removed;
            }
        }

        private partial struct RefreshModulesStateMachine : IAsyncStateMachine
        {
            void IAsyncStateMachine.MoveNext()
            {
                int state = State;

                try
                {
                    if ( ( state == 0 || BeginRemoval() ) && ProcessModules( ref state ) )
                    {
                        return;
                    }
                }
                catch ( Exception exception )
                {
                    State = -2;
                    holder = null;
                    FocusedModule = null;
                    affectedModules = null;
                    Builder.SetException( exception );
                    return;
                }

                State = -2;
                holder = null;
                FocusedModule = null;
                affectedModules = null;
                Builder.SetResult();
            }

            private bool BeginRemoval()
            {
                ConstructorForm form = Form;

                holder = new ModuleConstructorHolder();
                int selectedCount = form.installedGridView.SelectedRowsCount;
                if ( selectedCount <= 0 )
                {
                    return false;
                }

                if ( ForceRefresh && XtraMessageBox.Show( form.str_RemoveModulesQuestion, form.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) != DialogResult.Yes )
                {
                    return false;
                }

                form.installedGridView.HideEditor();
                form.installedGridView.FocusedRowChanged -= new FocusedRowChangedEventHandler( form.OnFocusedRowChanged );
                form.linkDeleteEdit.ButtonPressed -= new ButtonPressedEventHandler( form.OnEditButtonPressedAsync );
                FocusedModule = ( InstalledModule ) form.installedGridView.GetRow( form.installedGridView.FocusedRowHandle );

                List<InstalledModule> modules = new List<InstalledModule>( selectedCount );
                int[] selectedRows = form.installedGridView.GetSelectedRows();
                for ( int index = 0; index < selectedRows.Length; index++ )
                {
                    int rowHandle = selectedRows[ index ];
                    if ( !form.HasModuleType( form.installedGridView, rowHandle ) )
                    {
                        modules.Add( ( InstalledModule ) form.installedGridView.GetRow( rowHandle ) );
                    }
                }

                foreach ( InstalledModule module in modules )
                {
                    if ( module.LinkedModules != null )
                    {
                        Func<InstalledModule, bool> hasParent = ModuleFilters.HasParentModuleFilterC;
                        if ( hasParent == null )
                        {
                            hasParent = new Func<InstalledModule, bool>( ModuleFilters.Instance.HasParentModuleCheckC );
                            ModuleFilters.HasParentModuleFilterC = hasParent;
                        }

                        foreach ( InstalledModule child in module.LinkedModules.Where( hasParent ) )
                        {
                            child.Module.Close( child.ShellProvider );
                        }
                    }

                    module.Module.Close( module.ShellProvider );
                }

                affectedModules = new List<InstalledModule>();
                if ( AppStartup.MainWindow.dockManager.Form != null )
                {
                    AppStartup.MainWindow.dockManager.BeginUpdate();
                }

                holder.Constructor = new ModuleConstructor( form.globalSettings, form.settingsConstructor );
                moduleEnumerator = modules.GetEnumerator();
                return true;
            }

            private bool ProcessModules( ref int state )
            {
                try
                {
                    TaskAwaiter pending;
                    if ( state == 0 )
                    {
                        pending = awaiter;
                        awaiter = default( TaskAwaiter );
                        State = state = -1;
                        pending.GetResult();
                        CompleteModuleRemoval();
                    }

                    while ( moduleEnumerator.MoveNext() )
                    {
                        pending = StartModuleRemoval();
                        if ( !pending.IsCompleted )
                        {
                            State = state = 0;
                            awaiter = pending;
                            Builder.AwaitUnsafeOnCompleted( ref pending, ref this );
                            return true;
                        }

                        pending.GetResult();
                        CompleteModuleRemoval();
                    }
                }
                finally
                {
                    if ( state < 0 )
                    {
                        moduleEnumerator.Dispose();
                    }
                }

                moduleEnumerator = default( List<InstalledModule>.Enumerator );
                EndRemoval();
                return false;
            }

            private TaskAwaiter StartModuleRemoval()
            {
                ConstructorForm form = Form;

                filter = new ModuleFilter();
                filter.Holder = holder;
                filter.TargetModule = moduleEnumerator.Current;
                InstalledModule target = filter.TargetModule;

                if ( target.LinkedModules != null )
                {
                    foreach ( InstalledModule linked in target.LinkedModules )
                    {
                        if ( linked != null && linked.parentModule == null && !affectedModules.Contains( linked ) )
                        {
                            affectedModules.Add( linked );
                        }
                    }
                }

                if ( filter.IsDifferentPredicate == null )
                {
                    filter.IsDifferentPredicate = new Func<InstalledModule, bool>( filter.IsDifferentModule );
                }

                foreach ( InstalledModule other in form.globalSettings.GetModulesIncludesAutoAdded().Where( filter.IsDifferentPredicate ) )
                {
                    InstalledModule[] otherLinks = other.LinkedModules;
                    if ( otherLinks == null )
                    {
                        continue;
                    }

                    if ( filter.IsSamePredicate == null )
                    {
                        filter.IsSamePredicate = new Func<InstalledModule, bool>( filter.IsSameModule );
                    }

                    if ( otherLinks.Any( filter.IsSamePredicate ) && !affectedModules.Contains( other ) )
                    {
                        affectedModules.Add( other );
                    }
                }

                if ( form.globalSettings.activeModule == target )
                {
                    form.globalSettings.activeModule = null;
                }

                target.deleted = true;
                AppStartup.MainWindow.ctn( target );

                if ( target.ModuleCaptions != null )
                {
                    Func<ModuleCaption, bool> notNull = ModuleFilters.NotNullFilter;
                    if ( notNull == null )
                    {
                        notNull = new Func<ModuleCaption, bool>( ModuleFilters.Instance.IsNotNullItem );
                        ModuleFilters.NotNullFilter = notNull;
                    }

                    foreach ( ModuleCaption caption in target.ModuleCaptions.Where( notNull ) )
                    {
                        AppStartup.MainWindow.ctp( caption );
                    }

                    target.ModuleCaptions = null;
                }

                int moduleIndex = form.globalSettings.installedModules.IndexOf( target );
                if ( FocusedModule == target )
                {
                    ColumnView view = form.installedGridView;
                    int visibleIndex = view.GetVisibleIndex( view.GetRowHandle( moduleIndex ) );
                    int nextIndex = view.GetNextVisibleRow( visibleIndex );
                    if ( nextIndex < 0 )
                    {
                        nextIndex = view.GetPrevVisibleRow( visibleIndex );
                    }

                    FocusedModule = ( InstalledModule ) view.GetRow( view.GetVisibleRowHandle( nextIndex ) );
                }

                return form.bkz( new Action( filter.bqa ) ).GetAwaiter();
            }

            private void CompleteModuleRemoval()
            {
                ConstructorForm form = Form;
                InstalledModule target = filter.TargetModule;

                affectedModules.Remove( target );
                bool noneInstalled = !form.globalSettings.installedModules.Any( new Func<InstalledModule, bool>( filter.HasSameModuleInfo ) );

                TreeListNode node = ( TreeListNode ) target.ModuleInfo.node;
                if ( node != null )
                {
                    int imageIndex = noneInstalled ? 1 : 2;
                    if ( imageIndex != node.ImageIndex )
                    {
                        node.SelectImageIndex = imageIndex;
                        node.ImageIndex = imageIndex;
                    }
                }

                form.installedGrid.RefreshDataSource();
                GlobalSettings.LogInfo( StringResolver.Decode( "", 60299 ) + target.ModuleInfo.ModuleName );
                target.ClearReferences();
                filter = null;
            }

            private void EndRemoval()
            {
                ConstructorForm form = Form;

                if ( AppStartup.MainWindow.dockManager.Form != null )
                {
                    AppStartup.MainWindow.dockManager.EndUpdate();
                }

                AppStartup.MainWindow.csy();
                form.RefreshLookUpSources();
                form.installedGridView.FocusedRowChanged += new FocusedRowChangedEventHandler( form.OnFocusedRowChanged );
                form.ApplySelectedModule( true );
                form.installedGridView.FocusedRowHandle = form.installedGridView.GetRowHandle( form.globalSettings.installedModules.IndexOf( FocusedModule ) );
                form.installedGridView.ClearSelection();
                form.installedGridView.SelectRow( form.installedGridView.FocusedRowHandle );
                AppStartup.ApplySchemeChanges();
                form.ApplySettings( affectedModules, SettingsType.ModuleLinks | SettingsType.Modules );
                form.linkDeleteEdit.ButtonPressed += new ButtonPressedEventHandler( form.OnEditButtonPressedAsync );
                form.classTree.InvalidateNodes();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine( IAsyncStateMachine e )
            {
                Builder.SetStateMachine( e );
            }
        }

        private sealed class BackwardLinkCursor
        {
            public InstalledModule LinkedTarget;
            public BackwardLinkCursor() { }
            internal bool IsLinkedTarget1( InstalledModule e ) { return ( object ) e == ( object ) LinkedTarget; }
            internal bool IsLinkedTarget2( InstalledModule e ) { return ( object ) e == ( object ) LinkedTarget; }
        }


        [StructLayout(LayoutKind.Auto)]
        private struct ModifySchemeStateMachine : IAsyncStateMachine
        {
            public int State;

            public AsyncTaskMethodBuilder Builder;

            public ConstructorForm Form;

            public Action ModificationCallback;

            private TaskAwaiter pendingAwaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                ConstructorForm f = Form;

                try
                {
                    try
                    {
                        TaskAwaiter g;
                        if ( state != 0 )
                        {
                            AppStartup.MainWindow.cyo();
                            f.BeginBusyState();
                            g = f.globalSettings.ModifySchemeAsync( ModificationCallback ).GetAwaiter();
                            if ( !g.IsCompleted )
                            {
                                State = state = 0;
                                pendingAwaiter = g;
                                Builder.AwaitUnsafeOnCompleted( ref g, ref this );
                                return;
                            }
                        }
                        else
                        {
                            g = pendingAwaiter;
                            pendingAwaiter = default( TaskAwaiter );
                            State = state = -1;
                        }

                        g.GetResult();
                    }
                    finally
                    {
                        if ( state < 0 )
                        {
                            AppStartup.MainWindow.cyp();
                            f.EndBusyState();
                        }
                    }
                }
                catch ( Exception exception )
                {
                    State = -2;
                    Builder.SetException( exception );
                    return;
                }

                State = -2;
                Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine( IAsyncStateMachine e )
            {
                Builder.SetStateMachine( e );
            }
        }
    }
}

/*
 * Lets the user pick a library, then a class, then a method in cascading lists, and writes the
 * choice into the activity's model properties ClassName, LibraryName, MethodName, Parameters,
 * ResultType and Result. On load, the library list is filled from the designer's view model, and
 * the designer starts listening for model property changes. Each list selection fills the next
 * list. Choosing a method also builds typed input arguments and a result type. A change to
 * LibraryName or MethodName resets Parameters, and the method handler then rebuilds them. A dialog
 * lets the user edit Parameters inside one editing scope.
 */
namespace BRILELIN.ActivityLibrary.DynamicInvoke
{
    /// <summary>
    /// DynamicInvokeActivityDesigner.xaml 的交互逻辑
    /// </summary>
    using System;
    using System.Activities;
    using System.Activities.Presentation;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Activities.Presentation.Model;
    using System.Reflection;
    using System.Activities.Presentation.PropertyEditing;
    using BRILELIN.Types;

    public partial class DynamicInvokeActivityDesigner : ActivityDesigner
    {
        public DynamicInvokeActivityDesigner()
        {
            InitializeComponent();
            // The method list comes from the designer's data context, so filling it waits for
            // Loaded rather than running in the constructor.
            this.Loaded += new RoutedEventHandler(this.InvokePartnerActivityDesigner_Loaded);
        }
        private void InvokePartnerActivityDesigner_Loaded(object sender, RoutedEventArgs e)
        {
            //注：该方法实例化应该是在调用设计人员时实例化，目前采用的是Loaded事件的触发
            GetInstanceMethodList();

            //监听ModelItem的属性更新事件。
            //当LibraryName或MethodName发生变更时，重新生成参数设置列表
            this.ModelItem.PropertyChanged += new PropertyChangedEventHandler(this.ModelItem_PropertyChanged);
        }
        private void ModelItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes, such as ClassName or ResultType, leave Parameters alone.
            if (e.PropertyName.Equals("LibraryName") || e.PropertyName.Equals("MethodName"))
            {
                InitDynamicArgumentDialog();
            }
        }
        private void DefineParameters_Click(object sender, RoutedEventArgs e)
        {
            ShowInArgumentDialog();
        }
        private void libraryList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a single newly added item is handled, so a cleared selection with no added
            // items changes nothing.
            if (e.AddedItems != null && e.AddedItems.Count == 1)
            {
                DTO_LIBRARY_INFO item = e.AddedItems[0] as DTO_LIBRARY_INFO;
                if (item != null)
                {
                    try
                    {
                        List<DTO_METHOD_INFO> methodInfos = AssemblyLoader.GetMathodInfoList(item.LIBRARY_FULL_NAME);
                        // Groups the library's methods by class. For example, methods A.M1, A.M2
                        // and B.M3 become two class entries: A with two methods and B with one.
                        // Each entry keeps the library's full name so a later class selection can
                        // set LibraryName.
                        var groupQuery =
                            from m in methodInfos
                            group m by m.CLASS_NAME into g
                            select new DTO_CLASS_INFO()
                            {
                                CLASS_NAME = g.Key,
                                METHOD_LIST = g.ToList(),
                                LIBRARY_FULL_NAME = item.LIBRARY_FULL_NAME
                            };

                        ObservableCollection<DTO_CLASS_INFO> cInfoOCollection = new ObservableCollection<DTO_CLASS_INFO>(groupQuery);
                        classsList.ItemsSource = cInfoOCollection;
                    }
                    catch (Exception ex)
                    {
                        // On any failure the class list is emptied and only the message is written
                        // to the console.
                        classsList.ItemsSource = null;
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        private void classList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count == 1)
            {
                DTO_CLASS_INFO item = e.AddedItems[0] as DTO_CLASS_INFO;
                if (item != null)
                {
                    try
                    {
                        // Sets ClassName before LibraryName. Setting LibraryName raises the
                        // property change that resets Parameters.
                        ModelProperty classEditor = this.ModelItem.Properties["ClassName"];
                        classEditor.SetValue(item.CLASS_NAME);
                        // Execute loads <LibraryName>.dll, so the library is stored by file name.
                        this.ModelItem.Properties["LibraryName"].SetValue(System.IO.Path.GetFileNameWithoutExtension(item.LIBRARY_FULL_NAME));

                        ObservableCollection<DTO_METHOD_INFO> methodInfos = new ObservableCollection<DTO_METHOD_INFO>(item.METHOD_LIST);
                        methodList.ItemsSource = methodInfos;
                    }
                    catch (Exception ex)
                    {
                        methodList.ItemsSource = null;
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        private void methodList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count == 1)
            {
                DTO_METHOD_INFO method = e.AddedItems[0] as DTO_METHOD_INFO;
                if (method != null)
                {
                    // ClassName is set again from the method, so the model matches the method's
                    // own class.
                    ModelProperty classEditor = this.ModelItem.Properties["ClassName"];
                    classEditor.SetValue(method.CLASS_NAME);
                    // Execute picks the method by MethodName; a new name clears Parameters
                    // (ModelItem_PropertyChanged), so the list below is rebuilt for this method.
                    this.ModelItem.Properties["MethodName"].SetValue(method.METHOD_NAME);

                    // This reads Parameters after MethodName has been set. The reset has by then
                    // replaced Parameters with an empty dictionary, so this branch usually runs
                    // and rebuilds the list.
                    Dictionary<string, Argument> m_params = this.ModelItem.Properties["Parameters"].ComputedValue as Dictionary<string, Argument>;
                    if (m_params == null || m_params.Count == 0)
                    {
                        Dictionary<string, Argument> argDict = new Dictionary<string, Argument>();
                        //同Parameters写入参列表
                        foreach (DTO_PARAMETER_INFO param in method.PARAM_LIST)
                        {
                            try
                            {
                                Type genericType;
                                // Type.GetType resolves a name that is not assembly-qualified only
                                // against the calling assembly and mscorlib. Other names give null
                                // and take the else branch.
                                Type paramType = Type.GetType(param.PARAM_TYPE);
                                if (paramType != null)
                                {
                                    // Builds InArgument<T> for the resolved type. For example,
                                    // System.Int32 gives InArgument<int>.
                                    genericType = typeof(InArgument<>).MakeGenericType(paramType);
                                    object genericInstance = Activator.CreateInstance(genericType);
                                    argDict.Add(param.PARAM_NAME, (Argument)genericInstance);
                                }
                                else
                                {
                                    // If the type cannot be resolved, the argument becomes
                                    // InArgument<object> whose value is the type name string
                                    // itself.
                                    argDict.Add(param.PARAM_NAME, new InArgument<object>((object)param.PARAM_TYPE));
                                }
                            }
                            catch
                            {
                                // If building the typed argument throws, the parameter falls back
                                // to an empty InArgument<object>.
                                argDict.Add(param.PARAM_NAME, new InArgument<object>());
                            }
                        }
                        // When the existing dictionary is empty and the method has no parameters,
                        // nothing is written. A null value is always replaced, even by an empty
                        // dictionary.
                        if (m_params == null || argDict.Count > 0)
                        {
                            this.ModelItem.Properties["Parameters"].SetValue(argDict);
                        }
                    }

                    /* 在设计界面初始化返回结果类型。
                     * 无法解析的返回类型初始化为object类型。
                     */
                    Type oldReturnType = (Type)this.ModelItem.Properties["ResultType"].ComputedValue;
                    {
                        // A return type name that cannot be resolved becomes object. If the name
                        // is empty, the new type stays null.
                        Type newReturnType = Type.GetType(method.RETURN_TYPE);
                       
                        if (newReturnType == null && method.RETURN_TYPE != null && method.RETURN_TYPE != "")
                        {
                            newReturnType = typeof(object);
                        }

                        // Result is cleared only when the type really changes. For example,
                        // switching from int to System.String sets ResultType to string and drops
                        // the old Result, which was bound to int.
                        if (oldReturnType != newReturnType)
                        {
                            this.ModelItem.Properties["ResultType"].SetValue(newReturnType);
                            this.ModelItem.Properties["Result"].SetValue(null);
                        }
                    }
                }

            }
        }

        private void GetInstanceMethodList()
        {
            //通过DataContext获取类方法列表
            IWorkflowViewModel viewModel = this.Designer.DataContext as IWorkflowViewModel;
            // If the data context does not implement IWorkflowViewModel, the library list stays
            // empty.
            if (viewModel != null) libraryList.ItemsSource = viewModel.GetLibraryInfo();
        }

        private void ShowInArgumentDialog()
        {
            //检索Parameters属性
            DynamicArgumentDesignerOptions options = new DynamicArgumentDesignerOptions()
            {
                Title = "Define Parameters"
            };

            // The dialog edits the Parameters dictionary through its model item, so changes go
            // through the designer's editing system.
            ModelItem modelItem = this.ModelItem.Properties["Parameters"].Dictionary;
            // All dialog edits share one editing scope. Complete commits them as one change, and
            // Revert discards them when the dialog is cancelled.
            using (ModelEditingScope editingScope = modelItem.BeginEdit("ParametersEditing"))
            {
                if (DynamicArgumentDialog.ShowDialog(this.ModelItem, modelItem, this.Context, this.ModelItem.View, options))
                {
                    editingScope.Complete();
                }
                else
                {
                    editingScope.Revert();
                }
            }            
        }

        /// <summary>
        /// 初始化类型编辑器中的参数列表
        /// </summary>
        private void InitDynamicArgumentDialog()
        {
            //重置参数列表
            Dictionary<string, Argument> param_dict = new Dictionary<string, Argument>();
            // Parameters is reset before the rebuild, so it stays empty if the rebuild throws or
            // no MethodInfo is selected.
            this.ModelItem.Properties["Parameters"].SetValue(param_dict);
            try
            {                
                //从方法定义中重建参数列表        
                MethodInfo m = methodList.SelectedItem as MethodInfo;
                // The rebuild runs only when the selected method item is a MethodInfo. Otherwise
                // Parameters stays as the empty dictionary written above.
                if (m != null)
                {
                    ParameterInfo[] pms = m.GetParameters();
                    if (pms != null && pms.Count() > 0)
                    {
                        foreach (ParameterInfo pm in pms)
                        {
                            // Duplicate parameter names keep the first entry.
                            if (!param_dict.ContainsKey(pm.Name))
                            {
                                // Each parameter becomes an In argument of its exact declared
                                // type.
                                param_dict.Add(pm.Name,
                                    Argument.Create(
                                     pm.ParameterType, ArgumentDirection.In));
                            }
                        }
                    }
                    // The same dictionary is written back, now holding the created arguments.
                    this.ModelItem.Properties["Parameters"].SetValue(param_dict);
                }                
            }
            catch
            {
            }
            
        }

        private void buttonInArg_Click(object sender, RoutedEventArgs e)
        {
            // Opens the same Parameters dialog as the Define Parameters button.
            ShowInArgumentDialog();
        }

        private void buttonOutArg_Click(object sender, RoutedEventArgs e)
        {
            ShowOutArgumentDialog();
        }

        private void ShowOutArgumentDialog()
        {
        }
    }
}

/*
 * Builds the property-grid entries for a column and blocks editing of a fixed set of identifying
 * and range properties. AddCustomProperties appends descriptors to newProps in a fixed order: raw
 * data, configuration, menu method invokers, selected raw-data methods, dynamic item filters, then
 * the display name. AddCustomPropertiesForDynamic expands one filter's properties and methods
 * under a category named after the filter's runtime type. The output depends on IsMenuOpen and on
 * the MenuOpeningEvent sender. A closed menu collapses each filter type into one nested entry, and
 * a WatchlistGrid sender drops the display-name entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValbeZa.Helper;
using ValbeZa.API;
using System.Reflection;
using ValbeZa.Base;
using ValbeZa.Helper.Reflection;
using ValbeZa.Base.Custom;
using ValbeZa.Plugins;
using MethodInvoker = ValbeZa.Base.MethodInvoker;

namespace ValbeZa.WatchManager
{
    public class ColumnBasePropertyProvider : DataCombinePropertyProvideBase<ColumnBase>
    {

		/// <summary>
		/// Editing is refused when the property name exactly matches a listed name. The comparison
		/// is case-sensitive, so a property called "order" would stay editable.
		/// </summary>
		protected override bool AllowPropertyEdit(PropertyInfo info)
		{
			string[] readOnlyProperties = new[]{"ColumnName", "Indexed", "Order", "ImportanceLevel", "Primary",
                "ValueMinimum", "ValueMaximum"};

            return !readOnlyProperties.Contains(info.Name);

		}

        protected override void EditPropertyObject(CustomPropertyObject<ColumnBase> propertyObject, ref Attribute[] attr)
		{
			
		}

        protected override void AddCustomProperties(List<PropertyDescriptor> newProps, System.Attribute[] attributes)
        {
            // Raw data is exposed once for each public property named "Action" in any letter case.
            // If no such property exists, raw data gets no entry.
            foreach (PropertyInfo info in SourceObject.RawData.GetType().GetProperties())
            {
                if (info.Name.ToUpper() == "ACTION")
                {
                    Attribute[] attr = new Attribute[]
                {
                    new BrowsableAttribute(true),
                    new CategoryAttribute(ColumnBaseResList.PropertyCategoryCommon),
                    new DescriptionAttribute(string.Format(ColumnBaseResList.PropertyOfColumn_Description,info.Name, this.SourceObject.ColumnName))
                };

                    Func<LevelLine, CustomPropertyObjectDescriptor<LevelLine>> func  = line => new CustomPropertyObjectDescriptor<LevelLine>(new CustomPropertyObject<LevelLine>(line, this.MenuOpeningEvent.Sender as BaseColumn),
                        line.CreatePropertyAttributes(false), false);

                    AddCustomProperty(SourceObject.RawData, info.PropertyType, ColumnBaseResList.Property_RawData, attr, newProps);
               }
            }

            // The configuration entry is added only when Configuration is non-null, and it is
            // typed by the object's runtime type.
            if (SourceObject.Configuration != null)
            {
                Attribute[] attr =
                    {
                        new BrowsableAttribute(true),
                        new CategoryAttribute(ValbeZa.Languages.LanguageResList.Category_Configuration),
                        new DescriptionAttribute(string.Format(ColumnBaseResList.Property_Configuration_Description, SourceObject.ColumnConfiguration))
                    };

                AddCustomProperty(SourceObject.Configuration, SourceObject.Configuration.GetType(), ColumnBaseResList.Property_Configuration, attr, newProps);
            }

            // Invokers flagged SkipInvoke get no entry. Every other invoker becomes a property
            // named after the invoker, in the Methods category.
            List<MethodInvoker> lst = new List<MethodInvoker>(SourceObject.GetToolStripMenuItems());

            foreach (MethodInvoker mi in lst)
            {
                if (mi.SkipInvoke)
                    continue;

                Attribute[] attr = new Attribute[]
                {
                    new BrowsableAttribute(true),
                    new CategoryAttribute(ColumnBaseResList.PropertyCategoryMethods),
                    new DescriptionAttribute(mi.Description)
                };

                AddCustomProperty(mi, typeof(MethodInvoker), mi.Name, attr, newProps);

                
            }

            foreach (MethodInfo methodinfo in SourceObject.RawData.GetType().GetMethods())
            {
                
                // Only methods named Period or Phase, in any case, are matched. GetMethods lists
                // each public overload, so two Period overloads produce two entries with the same
                // name.
                if (methodinfo.Name.ToUpper() == "PERIOD" || methodinfo.Name.ToUpper() == "PHASE")
                {
                    Attribute[] attr = new Attribute[]
                    {
                        new BrowsableAttribute(true),
                        new CategoryAttribute(ColumnBaseResList.PropertyCategoryMethods),
                        new DescriptionAttribute(string.Format(ColumnBaseResList.PropertyOfColumn_Description,methodinfo.Name, this.SourceObject.ColumnName))
                    };

                    // Each matched method gets its own invoker, bound to the column through
                    // Context.
                    MethodInvoker mi = AddDynamicMethodInvoker(methodinfo);
                    mi.Context = this.SourceObject;
                    mi.CategoryName = ColumnBaseResList.PropertyCategoryMethods;
                    mi.Name = methodinfo.Name;
                    // attr[2] is the DescriptionAttribute built above, so the invoker and the grid
                    // entry show the same text.
                    mi.Description = ((DescriptionAttribute)attr[2]).Description;

                    AddCustomProperty(mi, typeof(MethodInvoker), methodinfo.Name, attr, newProps);
                }

                
            }



            // This list holds the full type names of filters already handled. With the menu
            // closed, two filters of one type yield only the first one's entry. With it open,
            // every filter is expanded.
            List<string> appliedFilterTypes = new List<string>();
            foreach (DynamicItemFilter dif in SourceObject.DynamicItemFilters)
            {
                if (!this.IsMenuOpen
                    && appliedFilterTypes.Contains(dif.GetType().FullName))
                    continue;

                List<PropertyDescriptor> dynamicProps = new List<PropertyDescriptor>();
                AddCustomPropertiesForDynamic(dynamicProps, dif.GetType().GetProperties(), dif);

                // An open menu gets the filter's entries flattened into the list; otherwise they
                // are wrapped in one expandable descriptor.
                if(this.IsMenuOpen)
                    newProps.AddRange(dynamicProps);
                else
                {
                    // The wrapper takes its category from the first dynamic descriptor. This
                    // relies on the filter contributing at least one, because First throws on an
                    // empty list.
                    newProps.Add(new CustomPropertyObjectDescriptor<DynamicItemFilter>(new CustomPropertyObject<DynamicItemFilter>(dif, this.MenuOpeningEvent.Sender as BaseColumn),
                        new Attribute[] { dynamicProps.First().Attributes[typeof(CategoryAttribute)] },true));
                }

                    appliedFilterTypes.Add(dif.GetType().FullName);
            }


            // For a grid sender the method returns here, so the display-name entry appears only
            // for other senders.
            if (this.MenuOpeningEvent.Sender as WatchlistGrid != null)
                return;

            Attribute[] attrDisplayName = new Attribute[]
            {
                new BrowsableAttribute(true),
                new CategoryAttribute(ColumnBaseResList.Category_Header),
                new DescriptionAttribute(ColumnBaseResList.Column_Description_DisplayName)
            };

            // The display name is added last, so it follows every other entry placed in newProps.
            AddCustomProperty(this.SourceObject, typeof(string), ColumnBaseResList.Property_DisplayName, attrDisplayName, newProps, "DisplayName");
        }

        #region Implementation

        /// <summary>
        /// Properties come from PropertyProvidersManager.GetPropertyInfos for the column and
        /// object, and methods come from reflection over obj. Both share a category built from
        /// obj's runtime type, so each filter type forms its own group.
        /// </summary>
        private void AddCustomPropertiesForDynamic(List<PropertyDescriptor> newProps, PropertyInfo[] infos, object obj)
        {
            Attribute[] attr = new Attribute[]
                {
                    new BrowsableAttribute(true),
                    new CategoryAttribute(string.Format(ColumnBaseResList.PropertyCategoryDynamic, obj.GetType())),
                    new DescriptionAttribute(string.Format(ColumnBaseResList.PropertyOfColumn_Description,obj.GetType().Name, this.SourceObject.ColumnName))
                };

            foreach (PropertyInfo info in PropertyProvidersManager.GetPropertyInfos(SourceObject, obj))
                AddCustomPropertyInfo(info, newProps, attr, obj);


            foreach (MethodInfo mi in obj.GetType().GetMethods())
            {
                MethodInvoker invoker = AddDynamicMethodInvoker(obj, mi);
                // A null result from AddDynamicMethodInvoker means the method is not exposed, so
                // it is skipped.
                if (invoker == null)
                    continue;

                // A ToolStripMenuItemAttribute's Text replaces the invoker's name. The grid
                // property is still registered under the method's own name.
                Attribute att = Attribute.GetCustomAttributes(mi).FirstOrDefault(a => a is ToolStripMenuItemAttribute);
                if (att != null)
                    invoker.Name = ((ToolStripMenuItemAttribute)att).Text;

                Attribute[] mineAttr = new Attribute[]
                {
                    new BrowsableAttribute(true),
                    new CategoryAttribute(string.Format(ColumnBaseResList.PropertyCategoryDynamic, obj.GetType())),
                    new DescriptionAttribute(string.Format(ColumnBaseResList.PropertyCategoryMethods + " {0} of Column {1}", mi.Name, this.SourceObject.ColumnName))
                };
                
                AddCustomProperty(invoker, typeof(MethodInvoker), mi.Name, mineAttr, newProps);
            }

        }

        #endregion
    }
}

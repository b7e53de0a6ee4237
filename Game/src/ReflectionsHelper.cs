/*
 * Builds a flat list of strings describing the public fields of an object. Plain fields become
 * "name=value" entries. ArrayCollection and ArrayList fields are opened with a header, expanded by
 * calling the method recursively on each non-null element, and closed with a footer.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Collections.Generic;
using mx.collections;

public class ReflectionsHelper
{
    public ReflectionsHelper()
	{
	}

    /// <summary>
    /// _object must not be null, since GetType is called on it. Example: fields count=3 and items,
    /// where items is an ArrayList holding one object and one null, give "count=3, ", "items
    /// ArrayList {", the object's own entries, "&lt;arrayListObject is null!&gt;, " and "items}  ".
    /// </summary>
    public static List<string> CreateMemberInfoList(object _object, string _preIndent = "", string _postIndent = ", ")
    { 
        List<String> memberInfos = new List<String>(); 
        Type type = _object.GetType();
        FieldInfo[] fields = type.GetFields();
        foreach (FieldInfo field in fields)
        {
            if (field == null)
            {
                memberInfos.Add(_preIndent + "<field is null!>" + _postIndent);
                continue;
            }
            string name = field.Name;
            object value = field.GetValue(_object);

            if (value is ArrayCollection)
            {
                memberInfos.Add(_preIndent + name + "  ArrayCollection {");
                List<object> ac = (value as ArrayCollection).getInternalList();
                {
                    foreach (object arrayCollectionObject in ac)
                    {
                        if (arrayCollectionObject == null)
                        {
                            memberInfos.Add(_preIndent + "<arrayCollectionObject is null!>" + _postIndent);
                            continue;
                        }

                        // Nested entries use an empty prefix and a ", " suffix whatever the caller
                        // passed, so the indentation does not grow with depth.
                        List<String> memberInfosFromRecourse = CreateMemberInfoList(arrayCollectionObject, String.Empty, ", ");
                        memberInfos.AddRange(memberInfosFromRecourse);
                    }
                }
                memberInfos.Add(_preIndent + name + "}  ");
            } //endif field.Type is ArrayCollection

            else if (value is ArrayList)
            {
                memberInfos.Add(_preIndent + name + "  ArrayList {");
                List<object> al = (value as ArrayList).getInternalList();
                {
                    foreach (object arrayListObject in al)
                    
                    {
                        if (arrayListObject == null)
                        {
                            memberInfos.Add(_preIndent + "<arrayListObject is null!>" + _postIndent);
                            continue;
                        }

                        List<String> memberInfosFromRecourse = CreateMemberInfoList(arrayListObject, String.Empty, ", ");
                        memberInfos.AddRange(memberInfosFromRecourse);
                    }
                }
                memberInfos.Add(_preIndent + name + "}  ");
            } //endif field.Type is ArrayList
            else
            {
                // A null field value concatenates as an empty string, giving "name=" followed by
                // the suffix.
                memberInfos.Add(_preIndent + name + "=" + value + _postIndent);
            }
        }//end foreach fields
        return memberInfos;
    }//endmethod CreateMemberInfoList(object)
}//endclass ReflectionsHelper

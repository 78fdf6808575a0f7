/*
 * BundleRef holds one asset bundle's name, resource type, version, URL and CRC; the constructor
 * sets all five, and each stays open to change through its public setter.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using gs;

public class BundleRef
{
	public string	Name	{get; set;}
	public string	ResourceType	{get; set;}
	public int		Ver		{get; set;}
	public string	Url		{get; set;}
	public uint		CRC		{get; set;}
	
	public BundleRef(string name, string type, int ver, string url, uint crc)
	{
		Name			=name ;
		ResourceType	=type;
		Ver				=ver;
		Url				=url;
		CRC				=crc;
	}
}

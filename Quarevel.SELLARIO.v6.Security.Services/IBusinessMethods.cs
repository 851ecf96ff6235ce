/*
 * Declares create, read, update and delete operations over IMBSBaseObject items keyed by Guid,
 * with DeleteItem reporting its outcome as a Boolean.
 */
using System;
using System.Collections.Generic;
using Quarevel.SELLARIO.General.Infrastructure;
 
namespace Quarevel.SELLARIO.v6.Security.Services
{
	public interface IBusinessMethods
	{
		IEnumerable<IMBSBaseObject> GetAllItems();
		IMBSBaseObject GetItem(Guid guid);
		IMBSBaseObject CreateItem(String name, String description);
		Boolean DeleteItem(Guid guid);
		IMBSBaseObject UpdateItem(IMBSBaseObject principal);
	}
}

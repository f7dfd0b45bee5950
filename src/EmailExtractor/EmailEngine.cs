/*
 * Extracts addresses from every checked account, running synchronously on the calling thread.
 * ProcessEmails seeds a per-account duplicate list for each account, then calls ReceiveEmails.
 * ReceiveEmails signs in through POP3Engine, retrieves each message, deletes it from the server
 * unless told to keep it, and collects addresses from the whole message or from its From header
 * only. AddEmail keeps each address string once per account and announces it with that account.
 * Progress is reported through events, each raised inside a handler that ignores subscriber
 * exceptions, and Completed fires after the last account.
 */
#region Using directives

using System;
using System.Net.Mail;
using System.Threading;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Windows.Forms;

using Network.POP3;
using EmailExtractor.Network;
#endregion

namespace EmailExtractor
{
	public class EmailEngine
	{
		#region Fields

		private Accounts _accountList;
		private bool _clear_prev_data;

		#endregion

		#region Methods

		public void Open(Accounts accountList, bool clear_prev_data)
		{
			_accountList = accountList;
			_clear_prev_data = clear_prev_data;

			ProcessEmails();
		}

		private List<string> tempEmailList = new List<string>();

		void ProcessEmails()
		{
			for (int i = 0; i < _accountList.Count; i++)
			{
				if (_accountList[i].Checked == true)
				{
					tempEmailList.Clear();

					// Example: an account already holds 3 addresses. With clearing, its list
					// starts empty. Without clearing, those 3 strings seed tempEmailList, so
					// finding them again adds nothing.
					if (_clear_prev_data == true)
					{
						_accountList[i].EmailsList.Clear();
					}
					else
					{
						foreach (MailAddress mailAddress in _accountList[i].EmailsList)
						{
							tempEmailList.Add(mailAddress.Address);
						}
					}

					ReceiveEmails(_accountList[i]);
				}
			}

			if (Completed != null)
			{
				Completed(this, new EventArgs());
			}
		}

		void ReceiveEmails(EmailExtractor.Network.Account account)
		{
			POP3Engine pop3 = new POP3Engine(account.User, account.Password, account.Host, account.Port, account.UseSSL);

			RaiseThreadUpdateProgressState("Connecting to host: " + account.User);

			bool signIn = pop3.Signin();
			if (signIn == true)
			{
				 ArrayList mymessages = new ArrayList();
				 foreach (MessageInfo messageInfo in pop3.Messages)
				{
					mymessages.Add(messageInfo);;
				}
						
				RaiseThreadSetFoundEmailsCount(pop3.Messages.Count);

				for (int i = 0; i < mymessages.Count; i++) 
				{
					MessageInfo messageInfo=(MessageInfo)mymessages[i];

					RaiseThreadUpdateProgressState("Receiving mail");

					int size = pop3.GetEmailSize(messageInfo.ID);
					bool flag_scan_all = account.ScanTotal;

					pop3.sizeEml = size;

					// A size above 1,000,000 forces header-only reading even when ScanTotal is
					// set. For example, a 1,500,000-byte message yields only its From address.
					if (size > 1000000)
					{
						flag_scan_all = false;
					}

					string mime;
					POP3Engine.RetrieveMessageStatus status = pop3.RetrieveMessage(messageInfo.ID, out mime, flag_scan_all);

					// Any status other than Ok or End (an empty message) stops the rest of this
					// account's messages. "Account done" and Quit still follow.
					if (status != POP3Engine.RetrieveMessageStatus.Ok && status != POP3Engine.RetrieveMessageStatus.End)
					{
						break;
					}


					// A message is deleted only after it was retrieved with status Ok or End.
					if (account.LeaveMessagesOnServer == false)
					{
						pop3.DeleteMessage(messageInfo.ID);
					}

					if ((status == POP3Engine.RetrieveMessageStatus.Ok) || (status == POP3Engine.RetrieveMessageStatus.End))
					{
						RaiseThreadUpdateProgressState("Message received");
						RaiseThreadUpdateState();

						if (flag_scan_all == true)
						{
							Email email = new Email();
							email.Mime = mime;
							email.SUID = messageInfo.SUID;

							// Parsing email
							email.Parse(mime);

							// Parsing email body, getting emails
							System.Text.RegularExpressions.MatchCollection mc = EmailExtractor.m.Settings.regexEmail.Matches(email.Body);

							foreach (System.Text.RegularExpressions.Match m in mc)
							{
								AddEmail(account, m.Value);
							}

							AddEmail(account, email.From);
						}
						else
						{
							NameValueCollection headers = MessageHeadersParser.ExtractHeaders(mime);

							string email;
							email = "";

							// The first header whose key matches FROM in any letter case is taken.
							// If no such header exists, an empty string is passed on.
							foreach (string key in headers.Keys)
							{
								if (key.ToUpper() == "FROM")
								{
									email = headers[key];
									break;
								}
							}

							AddEmail(account, email);
						}
					}
				}

				RaiseThreadUpdateProgressState("Account done: " + account.User);
			}
			else if (pop3.Pop3Reply.Message == null)
			{
				RaiseThreadUpdateProgressState("Signin error");
			}
			else if (pop3.Pop3Reply.Message.Equals("Empty Mailbox"))
			{
				RaiseThreadUpdateProgressState("No mail");
			}
			else if (pop3.Pop3Reply.Message.Equals("Permission denied\r\n"))
			{
				RaiseThreadUpdateProgressState("Login error");
			}
			else
			{
				RaiseThreadUpdateProgressState("Login error");
			}

			// Quit is attempted for every outcome, and any exception it throws is ignored. The 300
			// ms sleep then delays the next account.
			try
			{
				if (pop3 != null)
				{
					pop3.Quit();
				}
			}
			catch { }

			Thread.Sleep(300);
		}

		private void AddEmail(EmailExtractor.Network.Account account, string email)
		{
			// Only a null result is dropped here. Any other parsed address continues to the
			// duplicate check.
			MailAddress mailAddress = EmailTools.GetEmailAndNameFromHeader(email);

			if(mailAddress == null)
			{
				return;
			}

			if (tempEmailList.Contains(mailAddress.Address) == false)
					{
						tempEmailList.Add(mailAddress.Address);

						account.EmailsList.Add(mailAddress);

						RaiseThreadUpdateList(mailAddress, account);
					}
		}

		#endregion

		#region Events

		public event EventHandler Completed;

		public delegate void DelegateSetFoundEmailsCount(int emailsCount);
		public event DelegateSetFoundEmailsCount ThreadSetFoundEmailsCount;
		/// <summary>
		/// The four Raise methods invoke handlers on the thread that called Open and swallow their
		/// exceptions, so a failing subscriber does not stop extraction.
		/// </summary>
		internal void RaiseThreadSetFoundEmailsCount(int emailsCount)
		{
			try
			{
				if (ThreadSetFoundEmailsCount != null)
				{
					ThreadSetFoundEmailsCount(emailsCount);
				}
			}
			catch { }
		}

		public delegate void DelegateUpdateState();
		public event DelegateUpdateState ThreadUpdateState;
		internal void RaiseThreadUpdateState()
		{
			try
			{
				if (ThreadUpdateState != null)
				{
					ThreadUpdateState();
				}
			}
			catch { }
		}

		public delegate void DelegateUpdateProgressState(string state);
		public event DelegateUpdateProgressState ThreadUpdateProgressState;
		internal void RaiseThreadUpdateProgressState(string state)
		{
			try
			{
				if (ThreadUpdateProgressState != null)
				{
					ThreadUpdateProgressState(state);
				}
			}
			catch { }
		}

		public delegate void DelegateUpdateList(MailAddress accountEmail, EmailExtractor.Network.Account account);
		public event DelegateUpdateList ThreadUpdateList;
		internal void RaiseThreadUpdateList(MailAddress accountEmail, EmailExtractor.Network.Account account)
		{
			try
			{
				if (ThreadUpdateList != null)
				{
					ThreadUpdateList(accountEmail, account);
				}
			}
			catch { }
		}

		#endregion
	}
}

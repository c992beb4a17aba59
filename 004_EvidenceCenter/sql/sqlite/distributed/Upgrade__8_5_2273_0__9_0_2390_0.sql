UPDATE DbVersion SET Major = 9, Minor = 0, Build = 2390;
